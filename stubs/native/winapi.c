/*
 * Stand-in for the parts of Windows' user32.dll and mapi32.dll that the program calls and Mono
 * lacks. Built as libuser32.so and libmapi32.so beside the program, where Mono finds
 * [DllImport("user32.dll")] and [DllImport("mapi32.dll")].
 *
 * - SetForegroundWindow: there is no window manager to ask; it answers success.
 * - SendMessage: the hotkey control's HKM_SETHOTKEY / HKM_GETHOTKEY / HKM_SETRULES, kept per
 *   window handle, so a hotkey set on a window reads back the same.
 * - MAPISendMail: instead of opening a mail client, writes each message into its own folder
 *   under the outbox folder named by SATSUMEMO_MAPI_OUTBOX: message.txt (subject, text and the
 *   attachments' paths) and a copy of every attachment.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define WM_USER 0x0400
#define HKM_SETHOTKEY (WM_USER + 1)
#define HKM_GETHOTKEY (WM_USER + 2)
#define HKM_SETRULES (WM_USER + 3)
#define MAX_WINDOWS 256

struct hotkey { void *wnd; intptr_t key; intptr_t rules; };
static struct hotkey hotkeys[MAX_WINDOWS];
static int hotkey_count;

int SetForegroundWindow(void *wnd) { (void)wnd; return 1; }

static struct hotkey *find_hotkey(void *wnd)
{
	for (int i = 0; i < hotkey_count; i++)
		if (hotkeys[i].wnd == wnd) return &hotkeys[i];
	if (hotkey_count == MAX_WINDOWS) return NULL;
	hotkeys[hotkey_count].wnd = wnd;
	return &hotkeys[hotkey_count++];
}

intptr_t SendMessage(void *wnd, int msg, intptr_t wparam, intptr_t lparam)
{
	struct hotkey *h = find_hotkey(wnd);
	(void)lparam;
	if (h == NULL) return 0;
	switch (msg) {
	case HKM_SETHOTKEY: h->key = wparam & 0xFFFF; return 0;
	case HKM_GETHOTKEY: return h->key;
	case HKM_SETRULES: h->rules = wparam; return 0;
	}
	return 0;
}

/* Simple MAPI's structures; ULONG is 32 bits wide as on Windows. */
struct MapiFileDesc { uint32_t reserved, flags, position; char *path, *name; void *type; };
struct MapiMessage {
	uint32_t reserved; char *subject, *text, *type, *date, *conversation;
	uint32_t flags; void *originator; uint32_t recip_count; void *recips;
	uint32_t file_count; struct MapiFileDesc *files;
};

#define MAPI_E_FAILURE 2
#define MAPI_E_ATTACHMENT_NOT_FOUND 11

static int copy_file(const char *from, const char *to)
{
	char buf[65536];
	size_t n;
	FILE *in = fopen(from, "rb"), *out;
	if (in == NULL) return -1;
	out = fopen(to, "wb");
	if (out == NULL) { fclose(in); return -1; }
	while ((n = fread(buf, 1, sizeof buf, in)) > 0) fwrite(buf, 1, n, out);
	fclose(in);
	return fclose(out);
}

uint32_t MAPISendMail(void *session, void *ui, struct MapiMessage *msg, uint32_t flags, uint32_t reserved)
{
	static int serial;
	const char *outbox = getenv("SATSUMEMO_MAPI_OUTBOX");
	char dir[4096], path[4096];
	FILE *f;
	(void)session; (void)ui; (void)flags; (void)reserved;
	if (outbox == NULL || msg == NULL) return MAPI_E_FAILURE;
	mkdir(outbox, 0777);
	snprintf(dir, sizeof dir, "%s/%ld-%d-%d", outbox, (long)time(NULL), (int)getpid(), serial++);
	if (mkdir(dir, 0777) != 0) return MAPI_E_FAILURE;
	snprintf(path, sizeof path, "%s/message.txt", dir);
	f = fopen(path, "w");
	if (f == NULL) return MAPI_E_FAILURE;
	fprintf(f, "Subject: %s\n", msg->subject ? msg->subject : "");
	for (uint32_t i = 0; i < msg->file_count; i++)
		fprintf(f, "Attachment: %s\n", msg->files[i].path);
	fprintf(f, "\n%s\n", msg->text ? msg->text : "");
	fclose(f);
	for (uint32_t i = 0; i < msg->file_count; i++) {
		const char *name = msg->files[i].name, *slash = strrchr(msg->files[i].path, '/');
		if (name == NULL || *name == '\0') name = slash ? slash + 1 : msg->files[i].path;
		snprintf(path, sizeof path, "%s/%s", dir, name);
		if (copy_file(msg->files[i].path, path) != 0) return MAPI_E_ATTACHMENT_NOT_FOUND;
	}
	return 0;
}
