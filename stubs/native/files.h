#define _GNU_SOURCE
/* The file calls that Windows' kernel32.dll and the phone's rapi.dll share, done on this
   machine's files: paths take backslashes as separators, handles are small integers and -1 is
   an invalid handle. rapi.c maps device paths into the folder that stands for the phone. */
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <fnmatch.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define MAX_HANDLES 4096
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_PATH_NOT_FOUND 3
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_HANDLE 6
#define ERROR_NO_MORE_FILES 18
#define ERROR_DIR_NOT_EMPTY 145
#define ERROR_ALREADY_EXISTS 183
#define ATTRIBUTE_DIRECTORY 0x10
#define ATTRIBUTE_NORMAL 0x80

typedef struct { uint32_t low, high; } FILETIME;

typedef struct
{
	int used;
	int fd;
	DIR *dir;
	char folder[4096];
	char pattern[1024];
} HANDLE_ENTRY;

static HANDLE_ENTRY handles[MAX_HANDLES];
static __thread int last_error;

static int set_error_from_errno(void)
{
	switch (errno)
	{
	case ENOENT: last_error = ERROR_FILE_NOT_FOUND; break;
	case ENOTDIR: last_error = ERROR_PATH_NOT_FOUND; break;
	case EEXIST: last_error = ERROR_ALREADY_EXISTS; break;
	case ENOTEMPTY: last_error = ERROR_DIR_NOT_EMPTY; break;
	default: last_error = ERROR_ACCESS_DENIED; break;
	}
	return 0;
}

/* UTF-16 to UTF-8, as the program's Unicode strings arrive. */
static void from_utf16(char *dst, const uint16_t *src, size_t size)
{
	size_t n = 0;
	for (; src && *src && n + 4 < size; src++)
	{
		uint32_t c = *src;
		if (c >= 0xD800 && c < 0xDC00 && src[1] >= 0xDC00 && src[1] < 0xE000)
		{
			c = 0x10000 + ((c - 0xD800) << 10) + (src[1] - 0xDC00);
			src++;
		}
		if (c < 0x80) dst[n++] = c;
		else if (c < 0x800) { dst[n++] = 0xC0 | c >> 6; dst[n++] = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { dst[n++] = 0xE0 | c >> 12; dst[n++] = 0x80 | (c >> 6 & 0x3F); dst[n++] = 0x80 | (c & 0x3F); }
		else { dst[n++] = 0xF0 | c >> 18; dst[n++] = 0x80 | (c >> 12 & 0x3F); dst[n++] = 0x80 | (c >> 6 & 0x3F); dst[n++] = 0x80 | (c & 0x3F); }
	}
	dst[n] = 0;
}

static void to_utf16(uint16_t *dst, const char *src, size_t count)
{
	size_t n = 0;
	const unsigned char *s = (const unsigned char *)src;
	while (*s && n + 2 < count)
	{
		uint32_t c = *s++;
		if (c >= 0xF0) { c = (c & 7) << 18 | (s[0] & 0x3F) << 12 | (s[1] & 0x3F) << 6 | (s[2] & 0x3F); s += 3; }
		else if (c >= 0xE0) { c = (c & 15) << 12 | (s[0] & 0x3F) << 6 | (s[1] & 0x3F); s += 2; }
		else if (c >= 0xC0) { c = (c & 31) << 6 | (s[0] & 0x3F); s += 1; }
		if (c >= 0x10000) { c -= 0x10000; dst[n++] = 0xD800 + (c >> 10); dst[n++] = 0xDC00 + (c & 0x3FF); }
		else dst[n++] = c;
	}
	dst[n] = 0;
}

static void slashes(char *path)
{
	for (; *path; path++)
		if (*path == '\\')
			*path = '/';
}

static FILETIME to_filetime(time_t t)
{
	uint64_t ticks = ((uint64_t)t + 11644473600ULL) * 10000000ULL;
	FILETIME ft = { (uint32_t)ticks, (uint32_t)(ticks >> 32) };
	return ft;
}

static int new_handle(void)
{
	int i;
	for (i = 1; i < MAX_HANDLES; i++)
		if (!handles[i].used)
		{
			memset(&handles[i], 0, sizeof handles[i]);
			handles[i].used = 1;
			handles[i].fd = -1;
			return i;
		}
	last_error = ERROR_ACCESS_DENIED;
	return -1;
}

static HANDLE_ENTRY *get_handle(intptr_t h)
{
	if (h <= 0 || h >= MAX_HANDLES || !handles[h].used)
	{
		last_error = ERROR_INVALID_HANDLE;
		return NULL;
	}
	return &handles[h];
}

static intptr_t file_open(const char *path, uint32_t access, uint32_t disposition)
{
	int flags = (access & 0x40000000) ? ((access & 0x80000000) ? O_RDWR : O_WRONLY) : O_RDONLY;
	switch (disposition)
	{
	case 1: flags |= O_CREAT | O_EXCL; break;   /* CREATE_NEW */
	case 2: flags |= O_CREAT | O_TRUNC; break;  /* CREATE_ALWAYS */
	case 4: flags |= O_CREAT; break;            /* OPEN_ALWAYS */
	case 5: flags |= O_TRUNC; break;            /* TRUNCATE_EXISTING */
	}
	struct stat st;
	if (stat(path, &st) == 0 && S_ISDIR(st.st_mode))
	{
		last_error = ERROR_ACCESS_DENIED;
		return -1;
	}
	int fd = open(path, flags, 0644);
	if (fd < 0)
	{
		set_error_from_errno();
		return -1;
	}
	int h = new_handle();
	if (h < 0)
	{
		close(fd);
		return -1;
	}
	handles[h].fd = fd;
	return h;
}

static int file_read(intptr_t h, void *buffer, uint32_t count, uint32_t *done)
{
	HANDLE_ENTRY *e = get_handle(h);
	ssize_t n = e && e->fd >= 0 ? read(e->fd, buffer, count) : -1;
	*done = n < 0 ? 0 : (uint32_t)n;
	return n < 0 ? set_error_from_errno() : 1;
}

static int file_write(intptr_t h, const void *buffer, uint32_t count, uint32_t *done)
{
	HANDLE_ENTRY *e = get_handle(h);
	ssize_t n = e && e->fd >= 0 ? write(e->fd, buffer, count) : -1;
	*done = n < 0 ? 0 : (uint32_t)n;
	return n < 0 ? set_error_from_errno() : 1;
}

static uint32_t file_size(intptr_t h, uint32_t *high)
{
	HANDLE_ENTRY *e = get_handle(h);
	struct stat st;
	if (e == NULL || e->fd < 0 || fstat(e->fd, &st) != 0)
	{
		*high = 0;
		return 0xFFFFFFFF;
	}
	*high = (uint32_t)((uint64_t)st.st_size >> 32);
	return (uint32_t)st.st_size;
}

static int handle_close(intptr_t h)
{
	HANDLE_ENTRY *e = get_handle(h);
	if (e == NULL)
		return 0;
	if (e->fd >= 0)
		close(e->fd);
	if (e->dir)
		closedir(e->dir);
	e->used = 0;
	return 1;
}

/* Fills the common head of WIN32_FIND_DATA and CE_FIND_DATA: attributes, three times, size. */
typedef struct
{
	int32_t attributes;
	FILETIME creation, access, write;
	uint32_t size_high, size_low;
} FIND_HEAD;

static void fill_head(FIND_HEAD *head, const struct stat *st)
{
	memset(head, 0, sizeof *head);
	head->attributes = S_ISDIR(st->st_mode) ? ATTRIBUTE_DIRECTORY : ATTRIBUTE_NORMAL;
	head->creation = to_filetime(st->st_ctime);
	head->access = to_filetime(st->st_atime);
	head->write = to_filetime(st->st_mtime);
	if (!S_ISDIR(st->st_mode))
	{
		head->size_high = (uint32_t)((uint64_t)st->st_size >> 32);
		head->size_low = (uint32_t)st->st_size;
	}
}

/* The next entry of a search that fits its pattern ("*.*" is every name), "." and ".." left out. */
static int find_next_entry(HANDLE_ENTRY *e, char *name, size_t size, struct stat *st)
{
	struct dirent *d;
	char full[8192];
	while ((d = readdir(e->dir)) != NULL)
	{
		if (!strcmp(d->d_name, ".") || !strcmp(d->d_name, ".."))
			continue;
		if (strcmp(e->pattern, "*.*") && fnmatch(e->pattern, d->d_name, FNM_CASEFOLD) != 0)
			continue;
		snprintf(full, sizeof full, "%s/%s", e->folder, d->d_name);
		if (stat(full, st) != 0)
			continue;
		snprintf(name, size, "%s", d->d_name);
		return 1;
	}
	last_error = ERROR_NO_MORE_FILES;
	return 0;
}

/* Clears a find record and fills its head and name from the next entry of the search h. */
static int find_fill_entry(intptr_t h, void *data, size_t size, FIND_HEAD *head, uint16_t *name, struct stat *st)
{
	char found[1024];
	HANDLE_ENTRY *e = get_handle(h);
	memset(data, 0, size);
	if (e == NULL || !find_next_entry(e, found, sizeof found, st))
		return 0;
	fill_head(head, st);
	to_utf16(name, found, 260);
	return 1;
}

/* Starts a search for a folder and a name pattern; returns the handle or -1. */
static intptr_t find_open(const char *pattern_path)
{
	char path[4096];
	snprintf(path, sizeof path, "%s", pattern_path);
	char *slash = strrchr(path, '/');
	int h = new_handle();
	if (h < 0)
		return -1;
	if (slash)
	{
		*slash = 0;
		snprintf(handles[h].folder, sizeof handles[h].folder, "%s", slash == path ? "/" : path);
		snprintf(handles[h].pattern, sizeof handles[h].pattern, "%s", slash + 1);
	}
	else
	{
		snprintf(handles[h].folder, sizeof handles[h].folder, ".");
		snprintf(handles[h].pattern, sizeof handles[h].pattern, "%s", path);
	}
	handles[h].dir = opendir(handles[h].folder);
	if (handles[h].dir == NULL)
	{
		set_error_from_errno();
		handles[h].used = 0;
		return -1;
	}
	return h;
}
