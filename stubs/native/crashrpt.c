/* Stand-in for the outside CrashRpt.dll: instead of mailing a crash report it writes it into
   the folder MDESKTOP_CRASH_DIR names (or ./crash-report): report.txt with the address and the
   subject, and a copy of each file added. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <sys/stat.h>

static char to[512], subject[512], files[16][1024];
static int file_count;

static const char *folder(void)
{
	const char *dir = getenv("MDESKTOP_CRASH_DIR");
	return dir && *dir ? dir : "crash-report";
}

static void unix_path(char *dst, const char *src, size_t size)
{
	size_t i;
	for (i = 0; src[i] && i + 1 < size; i++)
		dst[i] = src[i] == '\\' ? '/' : src[i];
	dst[i] = 0;
}

uint32_t Install(uint32_t pfn, const char *lpTo, const char *lpSubject)
{
	snprintf(to, sizeof to, "%s", lpTo ? lpTo : "");
	snprintf(subject, sizeof subject, "%s", lpSubject ? lpSubject : "");
	file_count = 0;
	return 1;
}

void AddFile(uint32_t state, const char *file, const char *desc)
{
	if (file_count < 16)
		unix_path(files[file_count++], file, sizeof files[0]);
}

void GenerateErrorReport(uint32_t state, uint32_t info)
{
	char path[2048], buffer[8192];
	int i;
	size_t n;
	mkdir(folder(), 0755);
	snprintf(path, sizeof path, "%s/report.txt", folder());
	FILE *report = fopen(path, "w");
	if (report == NULL)
		return;
	fprintf(report, "To: %s\nSubject: %s\n", to, subject);
	for (i = 0; i < file_count; i++)
	{
		const char *name = strrchr(files[i], '/');
		FILE *in = fopen(files[i], "rb");
		fprintf(report, "File: %s%s\n", files[i], in ? "" : " (missing)");
		if (in == NULL)
			continue;
		snprintf(path, sizeof path, "%s/%s", folder(), name ? name + 1 : files[i]);
		FILE *out = fopen(path, "wb");
		while (out && (n = fread(buffer, 1, sizeof buffer, in)) > 0)
			fwrite(buffer, 1, n, out);
		if (out)
			fclose(out);
		fclose(in);
	}
	fclose(report);
}

void Uninstall(uint32_t state) { file_count = 0; }
