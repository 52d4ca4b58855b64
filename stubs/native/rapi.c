/* Stand-in for rapi.dll, ActiveSync's remote API to the phone. The phone is a folder here: the
   one MDESKTOP_DEVICE_DIR names is the phone's "\". With that folder missing, as with no phone
   attached, CeRapiInitEx fails. CeCreateProcess starts the program at a device path, a .exe
   under Mono, with the command line given. */
#include "files.h"
#include <signal.h>
#include <sys/wait.h>

typedef struct
{
	FIND_HEAD head;
	uint32_t oid;
	uint16_t name[260];
} CE_FIND_DATA;

typedef struct
{
	int32_t cbsize;
	void *heRapiInit;
	uint32_t hrRapiInit;
} RAPIINIT;

static char path_buffer[8192], second_buffer[8192];

static const char *device_root(void)
{
	const char *root = getenv("MDESKTOP_DEVICE_DIR");
	return root && *root ? root : "device";
}

static const char *map_path(char *buffer, size_t size, const uint16_t *device_path)
{
	char path[4096];
	from_utf16(path, device_path, sizeof path);
	slashes(path);
	snprintf(buffer, size, "%s%s%s", device_root(), path[0] == '/' ? "" : "/", path);
	size_t n = strlen(buffer);
	while (n > 1 && buffer[n - 1] == '/')
		buffer[--n] = 0;
	return buffer;
}

void CeRapiInitEx(RAPIINIT *init)
{
	struct stat st;
	init->hrRapiInit = stat(device_root(), &st) == 0 && S_ISDIR(st.st_mode) ? 0 : 0x80004005;
}

int CeRapiUninit(void) { return 0; }
int CeGetLastError(void) { return last_error; }

int CeCreateProcess(const uint16_t *image, const uint16_t *command_line, void *process_attributes, void *thread_attributes, int inherit, int flags, void *environment, void *current_dir, void *startup_info, int32_t *process_info)
{
	char arguments[4096];
	struct stat st;
	const char *path = map_path(path_buffer, sizeof path_buffer, image);
	from_utf16(arguments, command_line, sizeof arguments);
	if (stat(path, &st) != 0)
	{
		set_error_from_errno();
		return 0;
	}
	pid_t child = fork();
	if (child < 0)
		return set_error_from_errno();
	if (child == 0)
	{
		/* A second fork leaves the program to init, so no zombie is left behind. */
		if (fork() == 0)
		{
			setsid();
			size_t n = strlen(path);
			if (n > 4 && strcasecmp(path + n - 4, ".exe") == 0)
				execlp("mono", "mono", path, arguments, (char *)NULL);
			else
				execl(path, path, arguments, (char *)NULL);
			_exit(127);
		}
		_exit(0);
	}
	waitpid(child, NULL, 0);
	return 1;
}

intptr_t CeCreateFile(const uint16_t *name, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t flags, void *template_file)
{
	return file_open(map_path(path_buffer, sizeof path_buffer, name), access, disposition);
}

int CeReadFile(intptr_t h, void *buffer, uint32_t count, uint32_t *done, uint32_t overlapped) { return file_read(h, buffer, count, done); }
int CeWriteFile(intptr_t h, const void *buffer, uint32_t count, uint32_t *done, uint32_t overlapped) { return file_write(h, buffer, count, done); }
uint32_t CeGetFileSize(intptr_t h, uint32_t *high) { return file_size(h, high); }
int CeCloseHandle(intptr_t h) { return handle_close(h); }
int CeFindClose(intptr_t h) { return handle_close(h); }

int CeCreateDirectory(const uint16_t *name, void *security)
{
	return mkdir(map_path(path_buffer, sizeof path_buffer, name), 0755) == 0 ? 1 : set_error_from_errno();
}

int CeRemoveDirectory(const uint16_t *name)
{
	return rmdir(map_path(path_buffer, sizeof path_buffer, name)) == 0 ? 1 : set_error_from_errno();
}

int CeDeleteFile(const uint16_t *name)
{
	return unlink(map_path(path_buffer, sizeof path_buffer, name)) == 0 ? 1 : set_error_from_errno();
}

int CeMoveFile(const uint16_t *from, const uint16_t *to)
{
	struct stat st;
	map_path(path_buffer, sizeof path_buffer, from);
	map_path(second_buffer, sizeof second_buffer, to);
	if (stat(second_buffer, &st) == 0)
	{
		last_error = ERROR_ALREADY_EXISTS;
		return 0;
	}
	return rename(path_buffer, second_buffer) == 0 ? 1 : set_error_from_errno();
}

int CeSetFileAttributes(const uint16_t *name, uint32_t attributes)
{
	struct stat st;
	return stat(map_path(path_buffer, sizeof path_buffer, name), &st) == 0 ? 1 : set_error_from_errno();
}

static int find_fill(intptr_t h, CE_FIND_DATA *data)
{
	struct stat st;
	if (!find_fill_entry(h, data, sizeof *data, &data->head, data->name, &st))
		return 0;
	data->oid = (uint32_t)st.st_ino;
	return 1;
}

intptr_t CeFindFirstFile(const uint16_t *pattern, CE_FIND_DATA *data)
{
	intptr_t h = find_open(map_path(path_buffer, sizeof path_buffer, pattern));
	if (h < 0)
	{
		memset(data, 0, sizeof *data);
		return -1;
	}
	if (!find_fill(h, data))
	{
		handle_close(h);
		return -1;
	}
	return h;
}

int CeFindNextFile(intptr_t h, CE_FIND_DATA *data) { return find_fill(h, data); }

/* Every entry of a folder that fits the pattern, as one array the caller frees. */
int CeFindAllFiles(const uint16_t *pattern, int flags, int32_t *count, CE_FIND_DATA **array)
{
	int capacity = 16, n = 0;
	CE_FIND_DATA *items = malloc(capacity * sizeof *items);
	intptr_t h = find_open(map_path(path_buffer, sizeof path_buffer, pattern));
	*count = 0;
	*array = items;
	if (h < 0)
		return 0;
	for (;;)
	{
		if (n == capacity)
		{
			capacity *= 2;
			items = realloc(items, capacity * sizeof *items);
		}
		if (!find_fill(h, &items[n]))
			break;
		n++;
	}
	handle_close(h);
	*count = n;
	*array = items;
	return 1;
}

int CeRapiFreeBuffer(void *buffer)
{
	free(buffer);
	return 0;
}
