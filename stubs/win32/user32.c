/* Stand-in for the user32 input calls VirtualKeys makes (keybd_event, mouse_event), built only
 * for the test run on Linux. Each call is written as one line to the file named by the
 * environment variable USER32_INPUT_LOG: which call, which key or button, down or up. */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>

#define KEYEVENTF_KEYUP 0x0002

static void write_line(const char *line)
{
	const char *path = getenv("USER32_INPUT_LOG");
	FILE *f = path ? fopen(path, "a") : NULL;
	if (!f)
		return;
	fprintf(f, "%s\n", line);
	fclose(f);
}

void keybd_event(unsigned char vk, unsigned char scan, uint32_t flags, uintptr_t extra)
{
	char line[64];
	snprintf(line, sizeof line, "keybd_event %u %s", vk, (flags & KEYEVENTF_KEYUP) ? "up" : "down");
	write_line(line);
}

void mouse_event(uint32_t flags, int32_t dx, int32_t dy, int32_t data, uintptr_t extra)
{
	static const struct { uint32_t flag; const char *what; } events[] = {
		{ 0x0002, "left down" }, { 0x0004, "left up" },
		{ 0x0008, "right down" }, { 0x0010, "right up" },
		{ 0x0020, "middle down" }, { 0x0040, "middle up" },
		{ 0x0080, "x%d down" }, { 0x0100, "x%d up" },
		{ 0x0800, "wheel %d" },
	};
	for (size_t i = 0; i < sizeof events / sizeof events[0]; i++) {
		if (flags & events[i].flag) {
			char what[32], line[64];
			snprintf(what, sizeof what, events[i].what, data);
			snprintf(line, sizeof line, "mouse_event %s", what);
			write_line(line);
		}
	}
}
