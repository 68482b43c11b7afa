/* Stand-in for the Windows kernel32 DLL: the two profile (INI file) functions that
   src/Ini/IniFile.cs imports, built by the build into libkernel32.so. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Trims the blanks and the line end around s, in place. */
static char *trim(char *s)
{
	char *end;
	while (isspace((unsigned char)*s))
		s++;
	end = s + strlen(s);
	while (end > s && isspace((unsigned char)end[-1]))
		*--end = '\0';
	return s;
}

/* The name of a "[section]" line, or NULL for any other line. */
static char *section_of(char *line)
{
	char *s = trim(line), *close = strchr(s, ']');
	if (*s != '[' || close == NULL)
		return NULL;
	*close = '\0';
	return trim(s + 1);
}

/* Whether line is "key = value" for this key; value points past the '='. */
static int is_key(const char *line, const char *key, char **value)
{
	char copy[4096], *eq;
	strncpy(copy, line, sizeof copy - 1);
	copy[sizeof copy - 1] = '\0';
	eq = strchr(copy, '=');
	if (eq == NULL)
		return 0;
	*eq = '\0';
	if (strcasecmp(trim(copy), key) != 0)
		return 0;
	*value = (char *)line + (eq - copy) + 1;
	return 1;
}

/* Finds the section and key, case-insensitive; copies the trimmed value, or def when absent, at
   most size-1 characters; returns the length copied. */
int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buf, int size, const char *path)
{
	char line[4096], *name, *value;
	const char *found = def ? def : "";
	int in_section = 0, n;
	FILE *f = fopen(path, "r");
	while (f && fgets(line, sizeof line, f))
	{
		char copy[4096];
		strcpy(copy, line);
		if ((name = section_of(copy)) != NULL)
			in_section = strcasecmp(name, section) == 0;
		else if (in_section && is_key(line, key, &value))
		{
			found = trim(value);
			break;
		}
	}
	n = (int)strlen(found);
	if (n > size - 1)
		n = size - 1;
	if (size > 0)
	{
		memcpy(buf, found, n);
		buf[n] = '\0';
	}
	if (f)
		fclose(f);
	return n;
}

/* Replaces or adds the key, adds the section, creates the file. */
long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
	char line[4096], *name, *value, *out = NULL;
	size_t out_size = 0;
	int in_section = 0, done = 0;
	FILE *f = fopen(path, "r"), *mem = open_memstream(&out, &out_size);
	while (f && fgets(line, sizeof line, f))
	{
		char copy[4096];
		strcpy(copy, line);
		if ((name = section_of(copy)) != NULL)
		{
			if (in_section && !done)
				done = fprintf(mem, "%s=%s\n", key, val) > 0;
			in_section = strcasecmp(name, section) == 0;
		}
		else if (in_section && !done && is_key(line, key, &value))
		{
			done = fprintf(mem, "%s=%s\n", key, val) > 0;
			continue;
		}
		fputs(line, mem);
		if (line[strlen(line) - 1] != '\n')
			fputc('\n', mem);
	}
	if (!done && !in_section)
		fprintf(mem, "[%s]\n", section);
	if (!done)
		fprintf(mem, "%s=%s\n", key, val);
	fclose(mem);
	if (f)
		fclose(f);
	f = fopen(path, "w");
	if (f == NULL)
	{
		free(out);
		return 0;
	}
	fwrite(out, 1, out_size, f);
	fclose(f);
	free(out);
	return 1;
}
