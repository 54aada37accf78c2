/*
 * user32 stand-in for Mono on Linux: a plain stand-in for the display device, not a driver.
 * EnumDisplaySettings lists a small fixed set of modes (index -1 gives the current one);
 * ChangeDisplaySettings accepts a width and height of that list and, with flag 1
 * (CDS_UPDATEREGISTRY), makes that mode the current one. Nothing on the screen changes.
 * Fills the DEVMODE layout of src/User_32.cs. Built as libuser32.so beside Minum.exe.
 */
#include <string.h>

typedef struct {
	char dmDeviceName[32];
	short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
	int dmFields;
	short dmOrientation, dmPaperSize, dmPaperLength, dmPaperWidth, dmScale, dmCopies;
	short dmDefaultSource, dmPrintQuality, dmColor, dmDuplex, dmYResolution, dmTTOption;
	short dmCollate;
	char dmFormName[32];
	short dmLogPixels;
	int dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency;
} DEVMODE;

static const struct { int largeur, hauteur, bits, frequence; } modes[] = {
	{ 640, 480, 8, 60 },
	{ 800, 600, 16, 60 },
	{ 1024, 768, 32, 60 },
	{ 1280, 1024, 32, 75 },
	{ 1920, 1080, 32, 60 },
};
#define NB_MODES ((int)(sizeof modes / sizeof modes[0]))

static int courant = 3;

int EnumDisplaySettings(const char *peripherique, int index, DEVMODE *dm)
{
	(void)peripherique;
	if (index == -1) index = courant;
	if (index < 0 || index >= NB_MODES) return 0;
	memset(dm->dmDeviceName, 0, sizeof dm->dmDeviceName);
	strcpy(dm->dmDeviceName, "DISPLAY1");
	dm->dmSize = (short)sizeof(DEVMODE);
	dm->dmBitsPerPel = modes[index].bits;
	dm->dmPelsWidth = modes[index].largeur;
	dm->dmPelsHeight = modes[index].hauteur;
	dm->dmDisplayFrequency = modes[index].frequence;
	return 1;
}

int ChangeDisplaySettings(DEVMODE *dm, int drapeaux)
{
	int i;
	for (i = 0; i < NB_MODES; i++)
		if (modes[i].largeur == dm->dmPelsWidth && modes[i].hauteur == dm->dmPelsHeight) {
			if (drapeaux & 1) courant = i;
			return 0;
		}
	return -1;
}
