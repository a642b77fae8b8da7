/*
 * Stand-in for the Windows DLLs that src/module.cs imports (kernel32, user32, winmm, wsock32).
 * Mono maps those names to this library through the dllmap entries of IRC_PLUS.exe.config.
 * Real work: the INI functions, htonl/ntohl and GetCursorPos (through Xlib).
 * Plain stand-ins: the Windows folder (stubs/windows, copied beside the program), window
 * locking, the sound device and the help viewer (both write to stderr), and COM
 * self-registration of the Winsock control.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>
#include <X11/Xlib.h>

/* ---- paths: the code writes backslashes ---- */

static char *unix_path(const char *path)
{
	char *p = strdup(path), *c;
	for (c = p; *c; c++)
		if (*c == '\\')
			*c = '/';
	return p;
}

static int file_exists(const char *path)
{
	char *p = unix_path(path);
	int ok = access(p, F_OK) == 0;
	free(p);
	return ok;
}

/* ---- INI files ---- */

typedef struct { char *text; size_t len; } Ini;

static Ini ini_read(const char *file)
{
	Ini ini = { NULL, 0 };
	char *p = unix_path(file);
	FILE *f = fopen(p, "rb");
	free(p);
	if (f) {
		fseek(f, 0, SEEK_END);
		ini.len = ftell(f);
		fseek(f, 0, SEEK_SET);
		ini.text = malloc(ini.len + 1);
		ini.len = fread(ini.text, 1, ini.len, f);
		fclose(f);
	} else
		ini.text = malloc(1);
	ini.text[ini.len] = 0;
	return ini;
}

static char *trim(char *s, char *end)
{
	while (s < end && (*s == ' ' || *s == '\t'))
		s++;
	while (end > s && (end[-1] == ' ' || end[-1] == '\t' || end[-1] == '\r'))
		end--;
	*end = 0;
	return s;
}

/* Finds the section and key: the line offsets of the section header, the section's end, and the
 * key's line (start and end); -1 where not found. */
typedef struct { long section, section_end, key, key_end; char *value; } Found;

static Found ini_find(Ini *ini, const char *app, const char *key, char *scratch)
{
	Found r = { -1, -1, -1, -1, NULL };
	size_t pos = 0;
	int in_section = 0;
	while (pos < ini->len) {
		char *line = ini->text + pos;
		char *nl = memchr(line, '\n', ini->len - pos);
		size_t next = nl ? (size_t)(nl - ini->text) + 1 : ini->len;
		size_t n = next - pos;
		char *copy = scratch, *s;
		memcpy(copy, line, n);
		s = trim(copy, copy + n - (nl ? 1 : 0));
		if (*s == '[') {
			char *close = strchr(s, ']');
			if (in_section) {
				r.section_end = pos;
				return r;
			}
			if (close && (*close = 0, strcasecmp(trim(s + 1, close), app) == 0)) {
				in_section = 1;
				r.section = pos;
			}
		} else if (in_section && key) {
			char *eq = strchr(s, '=');
			if (eq && r.key < 0 && (*eq = 0, strcasecmp(trim(s, eq), key) == 0)) {
				r.key = pos;
				r.key_end = next;
				r.value = eq + 1 - copy + line;
			}
		}
		pos = next;
	}
	if (in_section)
		r.section_end = ini->len;
	return r;
}

static int ini_save(const char *file, Ini *ini, long cut, long cut_end, const char *insert)
{
	char *p = unix_path(file);
	FILE *f = fopen(p, "wb");
	free(p);
	if (!f)
		return 0;
	fwrite(ini->text, 1, cut, f);
	fputs(insert, f);
	fwrite(ini->text + cut_end, 1, ini->len - cut_end, f);
	fclose(f);
	return 1;
}

uint32_t GetPrivateProfileString(const char *app, const char *key, const char *def, char *buf,
	uint32_t size, const char *file)
{
	Ini ini = ini_read(file);
	char *scratch = malloc(ini.len + 1);
	Found f = ini_find(&ini, app, key, scratch);
	const char *value = def ? def : "";
	char *end = NULL;
	size_t n;
	if (f.key >= 0) {
		end = ini.text + f.key_end;
		if (end > f.value && end[-1] == '\n')
			end--;
		value = trim(f.value, end);
	}
	n = strlen(value);
	if (size == 0)
		n = 0;
	else if (n > size - 1)
		n = size - 1;
	if (size > 0) {
		memcpy(buf, value, n);
		buf[n] = 0;
	}
	free(scratch);
	free(ini.text);
	return (uint32_t)n;
}

uint32_t WritePrivateProfileString(const char *app, const char *key, const char *value,
	const char *file)
{
	Ini ini = ini_read(file);
	char *scratch = malloc(ini.len + 1);
	Found f = ini_find(&ini, app, key, scratch);
	char *line = NULL;
	int ok = 1;
	if (!key) {
		if (f.section >= 0)
			ok = ini_save(file, &ini, f.section, f.section_end, "");
	} else if (!value) {
		if (f.key >= 0)
			ok = ini_save(file, &ini, f.key, f.key_end, "");
	} else if (f.key >= 0) {
		asprintf(&line, "%s=%s\r\n", key, value);
		ok = ini_save(file, &ini, f.key, f.key_end, line);
	} else if (f.section >= 0) {
		long at = f.section_end;
		/* new keys go after the section's last non-blank line */
		while (at > f.section && (ini.text[at - 1] == '\n' || ini.text[at - 1] == '\r'))
			at--;
		asprintf(&line, "\r\n%s=%s", key, value);
		ok = ini_save(file, &ini, at, at, line);
	} else {
		const char *sep = (ini.len > 0 && ini.text[ini.len - 1] != '\n') ? "\r\n" : "";
		asprintf(&line, "%s[%s]\r\n%s=%s\r\n", sep, app, key, value);
		ok = ini_save(file, &ini, ini.len, ini.len, line);
	}
	free(line);
	free(scratch);
	free(ini.text);
	return ok;
}

/* ---- wsock32: byte order of the low 32 bits ---- */

static uint32_t swap32(uint32_t x)
{
	return (x >> 24) | ((x >> 8) & 0xff00) | ((x << 8) & 0xff0000) | (x << 24);
}

uint32_t htonl(int64_t hostlong)
{
	return swap32((uint32_t)hostlong);
}

uint32_t ntohl(uint32_t netlong)
{
	return swap32(netlong);
}

/* ---- user32 ---- */

int GetCursorPos(int *pt)
{
	Display *d = XOpenDisplay(NULL);
	Window root, child;
	int x = 0, y = 0, wx, wy;
	unsigned int mask;
	int ok = 0;
	if (d) {
		ok = XQueryPointer(d, DefaultRootWindow(d), &root, &child, &x, &y, &wx, &wy, &mask);
		XCloseDisplay(d);
	}
	pt[0] = x;
	pt[1] = y;
	return ok ? 1 : 0;
}

int LockWindowUpdate(void *hwnd)
{
	return 1;
}

void *GetDesktopWindow(void)
{
	return (void *)1;
}

/* the help viewer: says what it would show */
int64_t WinHelp(void *hwnd, const char *file, int64_t command, int64_t data)
{
	fprintf(stderr, "WinHelp: %s %ld\n", file, (long)command);
	return file_exists(file);
}

/* ---- winmm: the sound device says what it would play ---- */

int64_t mciExecute(const char *command)
{
	const char *space = strchr(command, ' ');
	fprintf(stderr, "mciExecute: %s\n", command);
	return space ? file_exists(space + 1) : 0;
}

/* ---- kernel32: the stand-in Windows folder ---- */

static int windows_folder(char *buf, int max, const char *sub)
{
	char path[4096];
	const char *env = getenv("WINDIR");
	Dl_info info;
	if (env)
		snprintf(path, sizeof path, "%s%s", env, sub);
	else {
		char *dir, *slash;
		dladdr((void *)windows_folder, &info);
		dir = strdup(info.dli_fname);
		slash = strrchr(dir, '/');
		if (slash)
			*slash = 0;
		snprintf(path, sizeof path, "%s/windows%s", slash ? dir : ".", sub);
		free(dir);
	}
	snprintf(buf, max, "%s", path);
	return (int)strlen(buf);
}

int GetWindowsDirectory(char *buf, int max)
{
	return windows_folder(buf, max, "");
}

int GetSystemDirectoryA(char *buf, int max)
{
	return windows_folder(buf, max, "/system32");
}

/* COM self-registration: a library handle only for a file that exists */

static int DllRegisterServer(void)
{
	return 0;
}

void *LoadLibrary(const char *file)
{
	return file_exists(file) ? unix_path(file) : NULL;
}

void *GetProcAddress(void *module, const char *name)
{
	return module && strcmp(name, "DllRegisterServer") == 0 ? (void *)DllRegisterServer : NULL;
}

int CallWindowProc(int (*proc)(void), void *hwnd, int message, int wparam, int lparam)
{
	return proc();
}

int FreeLibrary(void *module)
{
	free(module);
	return 1;
}
