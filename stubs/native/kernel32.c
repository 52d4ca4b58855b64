/* Stand-in for Windows' kernel32.dll: the file calls the program makes on the PC's own files,
   done for real on this machine's files. */
#include "files.h"

typedef struct
{
	FIND_HEAD head;
	uint32_t reserved0, reserved1;
	uint16_t name[260];
	uint16_t alternate[14];
} WIN32_FIND_DATA;

typedef struct { uint16_t year, month, day_of_week, day, hour, minute, second, milliseconds; } SYSTEMTIME;

static char path_buffer[4096];

static const char *unix_path(const char *path)
{
	snprintf(path_buffer, sizeof path_buffer, "%s", path);
	slashes(path_buffer);
	return path_buffer;
}

static const char *unix_path16(const uint16_t *path)
{
	from_utf16(path_buffer, path, sizeof path_buffer);
	slashes(path_buffer);
	return path_buffer;
}

intptr_t CreateFile(const char *name, uint32_t access, uint32_t share, uint32_t security, uint32_t disposition, uint32_t flags, int32_t template_file)
{
	return file_open(unix_path(name), access, disposition);
}

int ReadFile(intptr_t h, void *buffer, uint32_t count, uint32_t *done, void *overlapped) { return file_read(h, buffer, count, done); }
int WriteFile(intptr_t h, const void *buffer, uint32_t count, uint32_t *done, void *overlapped) { return file_write(h, buffer, count, done); }
uint32_t GetFileSize(intptr_t h, uint32_t *high) { return file_size(h, high); }
int CloseHandle(intptr_t h) { return handle_close(h); }
int FindClose(intptr_t h) { return handle_close(h); }
int GetLastError(void) { return last_error; }

int DeleteFile(const uint16_t *name)
{
	return unlink(unix_path16(name)) == 0 ? 1 : set_error_from_errno();
}

int CreateDirectory(const char *name, void *security)
{
	return mkdir(unix_path(name), 0755) == 0 ? 1 : set_error_from_errno();
}

static int find_fill(intptr_t h, WIN32_FIND_DATA *data)
{
	struct stat st;
	return find_fill_entry(h, data, sizeof *data, &data->head, data->name, &st);
}

intptr_t FindFirstFile(const uint16_t *pattern, WIN32_FIND_DATA *data)
{
	intptr_t h = find_open(unix_path16(pattern));
	if (h < 0)
	{
		memset(data, 0, sizeof *data);
		return -1;
	}
	if (!find_fill(h, data))
	{
		handle_close(h);
		last_error = ERROR_FILE_NOT_FOUND;
		return -1;
	}
	return h;
}

int FindNextFile(intptr_t h, WIN32_FIND_DATA *data) { return find_fill(h, data); }

int FileTimeToSystemTime(const FILETIME *ft, SYSTEMTIME *st)
{
	uint64_t ticks = (uint64_t)ft->high << 32 | ft->low;
	time_t t = (time_t)(ticks / 10000000ULL) - 11644473600LL;
	struct tm tm;
	if (gmtime_r(&t, &tm) == NULL)
		return 0;
	st->year = tm.tm_year + 1900;
	st->month = tm.tm_mon + 1;
	st->day_of_week = tm.tm_wday;
	st->day = tm.tm_mday;
	st->hour = tm.tm_hour;
	st->minute = tm.tm_min;
	st->second = tm.tm_sec;
	st->milliseconds = (ticks / 10000) % 1000;
	return 1;
}
