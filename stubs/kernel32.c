/*
 * kernel32 stand-in for Mono on Linux: a working replacement of the three Windows
 * ini-file calls that GraphNb imports (GetPrivateProfileString, WritePrivateProfileString,
 * GetPrivateProfileInt). Plain INI files: "[section]" and "key=value" lines, names matched
 * without regard to case, backslashes in paths read as slashes.
 * Built by the build (Directory.Build.targets) as libkernel32.so beside Minum.exe.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LIGNE_MAX 4096

static char *chemin(const char *fichier)
{
	char *p = strdup(fichier), *c;
	for (c = p; *c; c++)
		if (*c == '\\') *c = '/';
	return p;
}

static char *nettoie(char *s)
{
	char *fin;
	while (isspace((unsigned char)*s)) s++;
	fin = s + strlen(s);
	while (fin > s && isspace((unsigned char)fin[-1])) *--fin = 0;
	return s;
}

/* "[section]" line: copies the name into nom and returns 1. */
static int est_section(const char *ligne, char *nom)
{
	char tmp[LIGNE_MAX], *s, *f;
	strncpy(tmp, ligne, LIGNE_MAX - 1);
	tmp[LIGNE_MAX - 1] = 0;
	s = nettoie(tmp);
	if (*s != '[' || !(f = strchr(s, ']'))) return 0;
	*f = 0;
	strcpy(nom, nettoie(s + 1));
	return 1;
}

/* "key=value" line whose key is cle: copies the value into val and returns 1. */
static int est_cle(const char *ligne, const char *cle, char *val)
{
	char tmp[LIGNE_MAX], *egal;
	strncpy(tmp, ligne, LIGNE_MAX - 1);
	tmp[LIGNE_MAX - 1] = 0;
	if (!(egal = strchr(tmp, '='))) return 0;
	*egal = 0;
	if (strcasecmp(nettoie(tmp), cle) != 0) return 0;
	if (val) strcpy(val, nettoie(egal + 1));
	return 1;
}

/* Value of section/key in the file: 1 when found. */
static int lit_valeur(const char *section, const char *cle, const char *fichier, char *val)
{
	char ligne[LIGNE_MAX], nom[LIGNE_MAX], *p = chemin(fichier);
	int dedans = 0, trouve = 0;
	FILE *f = fopen(p, "r");
	free(p);
	if (!f) return 0;
	while (!trouve && fgets(ligne, sizeof ligne, f)) {
		if (est_section(ligne, nom)) dedans = strcasecmp(nom, section) == 0;
		else if (dedans) trouve = est_cle(ligne, cle, val);
	}
	fclose(f);
	return trouve;
}

int GetPrivateProfileString(const char *section, const char *cle, const char *defaut,
			    char *retour, int taille, const char *fichier)
{
	char val[LIGNE_MAX];
	int n;
	if (taille <= 0) return 0;
	if (!lit_valeur(section, cle, fichier, val))
		snprintf(val, sizeof val, "%s", defaut ? defaut : "");
	n = (int)strlen(val);
	if (n > taille - 1) n = taille - 1;
	memcpy(retour, val, n);
	retour[n] = 0;
	return n;
}

int GetPrivateProfileInt(const char *section, const char *cle, int defaut, const char *fichier)
{
	char val[LIGNE_MAX], *fin;
	long n;
	if (!lit_valeur(section, cle, fichier, val)) return defaut;
	n = strtol(val, &fin, 10);
	return fin == val ? defaut : (int)n;
}

/* Replaces the value in place, or adds the key at the end of its section, or adds the section. */
long WritePrivateProfileString(const char *section, const char *cle, const char *val,
			       const char *fichier)
{
	char ligne[LIGNE_MAX], nom[LIGNE_MAX], *p = chemin(fichier), *texte = NULL;
	size_t lng = 0;
	int dedans = 0, fait = 0;
	FILE *f = fopen(p, "r"), *sortie = open_memstream(&texte, &lng);
	if (f) {
		while (fgets(ligne, sizeof ligne, f)) {
			if (est_section(ligne, nom)) {
				if (dedans && !fait) {
					fprintf(sortie, "%s=%s\n", cle, val);
					fait = 1;
				}
				dedans = strcasecmp(nom, section) == 0;
			} else if (dedans && !fait && est_cle(ligne, cle, NULL)) {
				fprintf(sortie, "%s=%s\n", cle, val);
				fait = 1;
				continue;
			}
			fputs(ligne, sortie);
			if (ligne[strlen(ligne) - 1] != '\n') fputc('\n', sortie);
		}
		fclose(f);
	}
	if (!fait) {
		if (!dedans) fprintf(sortie, "[%s]\n", section);
		fprintf(sortie, "%s=%s\n", cle, val);
	}
	fclose(sortie);
	f = fopen(p, "w");
	free(p);
	if (f) {
		fwrite(texte, 1, lng, f);
		fclose(f);
	}
	free(texte);
	return f != NULL;
}
