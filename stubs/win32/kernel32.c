/* Stand-in for the kernel32 ini functions the code calls (GetPrivateProfileString, its UTF-16
 * form GetPrivateProfileStringW, and WritePrivateProfileString), built only for the test run on
 * Linux. It reads and writes real ini files as Windows does where the code relies on it: section
 * and key names are case-insensitive, a missing file, section or key gives the default, the value
 * is cut to size - 1 characters, the file is created but not its folder, and '\' separates path
 * parts. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <stdint.h>

#define MAX_LINES 65536

static char *unix_path(const char *path)
{
	char *p = strdup(path);
	for (char *c = p; *c; c++)
		if (*c == '\\')
			*c = '/';
	return p;
}

static char *trim(char *s)
{
	while (isspace((unsigned char)*s))
		s++;
	char *e = s + strlen(s);
	while (e > s && isspace((unsigned char)e[-1]))
		*--e = '\0';
	return s;
}

/* Reads the file into lines; returns the count, or -1 when it can't be opened. */
static int read_lines(const char *path, char ***lines)
{
	FILE *f = fopen(path, "rb");
	if (!f)
		return -1;
	int n = 0;
	char buf[4096];
	*lines = malloc(sizeof(char *) * MAX_LINES);
	while (n < MAX_LINES && fgets(buf, sizeof buf, f))
		(*lines)[n++] = strdup(buf);
	fclose(f);
	return n;
}

static void free_lines(char **lines, int n)
{
	for (int i = 0; i < n; i++)
		free(lines[i]);
	free(lines);
}

/* "[name]" with the name equal to section, ignoring case. */
static int is_section(const char *line, const char *section)
{
	char *copy = strdup(line);
	char *t = trim(copy);
	int match = 0;
	size_t len = strlen(t);
	if (len >= 2 && t[0] == '[' && t[len - 1] == ']') {
		t[len - 1] = '\0';
		match = section == NULL || strcasecmp(trim(t + 1), section) == 0;
	}
	free(copy);
	return match;
}

/* When the line is "key=value" with the key equal to key, ignoring case, copies the value. */
static int is_key(const char *line, const char *key, char *value, size_t size)
{
	char *copy = strdup(line);
	char *eq = strchr(copy, '=');
	int match = 0;
	if (eq) {
		*eq = '\0';
		if (strcasecmp(trim(copy), key) == 0) {
			match = 1;
			if (value)
				snprintf(value, size, "%s", trim(eq + 1));
		}
	}
	free(copy);
	return match;
}

static void copy_out(char *ret, unsigned size, const char *value)
{
	if (size == 0)
		return;
	size_t len = strlen(value);
	if (len > size - 1)
		len = size - 1;
	memcpy(ret, value, len);
	ret[len] = '\0';
}

unsigned GetPrivateProfileString(const char *section, const char *key, const char *def,
	char *ret, unsigned size, const char *file)
{
	char *path = unix_path(file);
	char **lines;
	int n = read_lines(path, &lines);
	free(path);
	const char *result = def ? def : "";
	char value[4096];
	int in_section = 0;
	for (int i = 0; i < n; i++) {
		if (is_section(lines[i], NULL))
			in_section = is_section(lines[i], section);
		else if (in_section && is_key(lines[i], key, value, sizeof value)) {
			result = value;
			break;
		}
	}
	copy_out(ret, size, result);
	if (n >= 0)
		free_lines(lines, n);
	return strlen(ret);
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
	char *path = unix_path(file);
	char **lines;
	int n = read_lines(path, &lines);
	if (n < 0) {
		n = 0;
		lines = malloc(sizeof(char *) * MAX_LINES);
	}
	/* The key's line, or else the line after the section's last entry. */
	int in_section = 0, found_key = -1, insert_at = -1;
	for (int i = 0; i < n && found_key < 0; i++) {
		if (is_section(lines[i], NULL)) {
			if (in_section)
				break;
			in_section = is_section(lines[i], section);
			if (in_section)
				insert_at = i + 1;
		} else if (in_section) {
			if (is_key(lines[i], key, NULL, 0))
				found_key = i;
			else if (lines[i][strspn(lines[i], " \t\r\n")] != '\0')
				insert_at = i + 1;
		}
	}
	FILE *f = fopen(path, "wb");
	free(path);
	if (!f) {
		free_lines(lines, n);
		return 0;
	}
	for (int i = 0; i <= n; i++) {
		if (i == found_key || (found_key < 0 && i == insert_at))
			fprintf(f, "%s=%s\r\n", key, value);
		if (i < n && i != found_key)
			fputs(lines[i], f);
	}
	if (insert_at < 0)
		fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, value);
	fclose(f);
	free_lines(lines, n);
	return 1;
}

/* UTF-16 to UTF-8 and back, for the wide form. */
static char *to_utf8(const uint16_t *w)
{
	if (!w)
		return NULL;
	size_t n = 0;
	while (w[n])
		n++;
	char *s = malloc(n * 3 + 1), *o = s;
	for (size_t i = 0; i < n; i++) {
		uint32_t c = w[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) {
			c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
		}
		if (c < 0x80) {
			*o++ = c;
		} else if (c < 0x800) {
			*o++ = 0xC0 | (c >> 6);
			*o++ = 0x80 | (c & 0x3F);
		} else if (c < 0x10000) {
			*o++ = 0xE0 | (c >> 12);
			*o++ = 0x80 | ((c >> 6) & 0x3F);
			*o++ = 0x80 | (c & 0x3F);
		} else {
			*o++ = 0xF0 | (c >> 18);
			*o++ = 0x80 | ((c >> 12) & 0x3F);
			*o++ = 0x80 | ((c >> 6) & 0x3F);
			*o++ = 0x80 | (c & 0x3F);
		}
	}
	*o = '\0';
	return s;
}

/* Writes at most size - 1 UTF-16 units and the terminator; returns the units written. */
static unsigned from_utf8(const unsigned char *s, uint16_t *w, unsigned size)
{
	unsigned n = 0;
	if (size == 0)
		return 0;
	while (*s) {
		uint32_t c = *s++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		if (more)
			c &= 0x3F >> more;
		while (more-- && (*s & 0xC0) == 0x80)
			c = (c << 6) | (*s++ & 0x3F);
		unsigned units = c >= 0x10000 ? 2 : 1;
		if (n + units > size - 1)
			break;
		if (units == 2) {
			c -= 0x10000;
			w[n++] = 0xD800 + (c >> 10);
			w[n++] = 0xDC00 + (c & 0x3FF);
		} else {
			w[n++] = c;
		}
	}
	w[n] = 0;
	return n;
}

unsigned GetPrivateProfileStringW(const uint16_t *section, const uint16_t *key, const uint16_t *def,
	uint16_t *ret, unsigned size, const uint16_t *file)
{
	char *s = to_utf8(section), *k = to_utf8(key), *d = to_utf8(def), *f = to_utf8(file);
	char buf[4096];
	GetPrivateProfileString(s, k, d, buf, sizeof buf, f);
	free(s);
	free(k);
	free(d);
	free(f);
	return from_utf8((const unsigned char *)buf, ret, size);
}
