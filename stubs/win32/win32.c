/*
 * Stand-in for the Windows DLLs that the program's P/Invokes name (user32, kernel32, advapi32,
 * powrprof, shcore, wtsapi32, winmm, dwmapi, shlwapi), so that it runs under Mono on Linux.
 * It is not Windows: window calls succeed and do nothing visible (no window is tracked); power
 * management keeps real state in memory (the three standard schemes, the active scheme, AC/DC
 * value indexes, names, descriptions) and announces its changes to the windows registered for
 * them (WM_POWERBROADCAST, posted through Mono's Windows Forms); shutdown, log-off and suspend
 * are never performed, only reported on standard error. Every function that succeeds sets
 * errno = 0 (Mono reads errno as the last Win32 error). build.sh builds it into out/libwin32stub.so and one lib<dll>.so name per
 * Windows DLL.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/syscall.h>
#include <uchar.h>
#include <unistd.h>

typedef int BOOL;
typedef uint32_t DWORD;
typedef void *HANDLE;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct { int x, y; } POINT;
typedef struct { int left, top, right, bottom; } RECT;

#define OK(v) (errno = 0, (v))
#define ERR(e, v) (errno = (e), (v))
enum { E_FILE_NOT_FOUND = 2, E_ACCESS_DENIED = 5, E_INVALID_PARAMETER = 87, E_ALREADY_EXISTS = 183,
  E_MORE_DATA = 234, E_NO_MORE_ITEMS = 259, E_INVALID_WINDOW_HANDLE = 1400,
  E_HOTKEY_ALREADY_REGISTERED = 1409, E_HOTKEY_NOT_REGISTERED = 1419 };

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
#define LOCK pthread_mutex_lock(&mu)
#define UNLOCK pthread_mutex_unlock(&mu)

/* ---------------- kernel32 ---------------- */
DWORD GetCurrentProcessId(void) { return OK((DWORD)getpid()); }
DWORD GetCurrentThreadId(void) { return OK((DWORD)syscall(SYS_gettid)); }
HANDLE GetCurrentProcess(void) { return OK((HANDLE)(intptr_t)-1); }
HANDLE LocalFree(HANDLE p) { free(p); return OK((HANDLE)0); }
void SetLastError(DWORD code) { errno = (int)code; }
/* SYSTEM_POWER_STATUS: on AC, no system battery */
typedef struct { uint8_t acLine, batteryFlag, batteryPercent, statusFlag; int32_t lifeTime, fullLifeTime; } POWER_STATUS;
BOOL GetSystemPowerStatus(POWER_STATUS *p)
{
  if (!p) return ERR(E_INVALID_PARAMETER, 0);
  p->acLine = 1; p->batteryFlag = 128; p->batteryPercent = 255; p->statusFlag = 0; p->lifeTime = p->fullLifeTime = -1;
  return OK(1);
}

/* ---------------- advapi32 ---------------- */
BOOL OpenProcessToken(HANDLE proc, DWORD access, HANDLE *token)
{ (void)proc; (void)access; if (token) *token = (HANDLE)(intptr_t)0x7001; return OK(1); }
BOOL LookupPrivilegeValue(const char *sys, const char *name, int64_t *luid)
{ (void)sys; (void)name; if (luid) *luid = 19; /* SE_SHUTDOWN_PRIVILEGE */ return OK(1); }
BOOL AdjustTokenPrivileges(HANDLE tok, BOOL disable, void *state, DWORD len, void *prev, DWORD *retlen)
{ (void)tok; (void)disable; (void)state; (void)len; (void)prev; (void)retlen; return OK(1); }

/* ---------------- user32: windows ---------------- */
BOOL IsWindow(HANDLE h) { (void)h; return OK(0); }
BOOL IsWindowVisible(HANDLE h) { (void)h; return OK(0); }
int GetClassName(HANDLE h, char16_t *buf, int max)
{ (void)h; if (buf && max > 0) buf[0] = 0; return ERR(E_INVALID_WINDOW_HANDLE, 0); }
BOOL EnumWindows(void *cb, intptr_t lp) { (void)cb; (void)lp; return OK(1); }   /* no window */
DWORD GetWindowThreadProcessId(HANDLE h, DWORD *pid)
{ (void)h; if (pid) *pid = 0; return ERR(E_INVALID_WINDOW_HANDLE, 0); }
BOOL SetWindowPos(HANDLE h, HANDLE after, int x, int y, int cx, int cy, unsigned flags)
{ (void)h; (void)after; (void)x; (void)y; (void)cx; (void)cy; (void)flags; return OK(1); }
intptr_t SendMessage(HANDLE h, int msg, intptr_t wp, intptr_t lp)
{ (void)h; (void)msg; (void)wp; (void)lp; return OK(0); }
BOOL PostMessage(HANDLE h, int msg, intptr_t wp, intptr_t lp)
{ (void)h; (void)msg; (void)wp; (void)lp; return OK(1); }
BOOL SetForegroundWindow(HANDLE h) { (void)h; return OK(1); }
BOOL SetWindowText(HANDLE h, const char16_t *s) { (void)h; (void)s; return OK(1); }
BOOL GetWindowRect(HANDLE h, RECT *r) { (void)h; if (r) memset(r, 0, sizeof *r); return ERR(E_INVALID_WINDOW_HANDLE, 0); }
BOOL IsIconic(HANDLE h) { (void)h; return OK(0); }
int GetWindowTextLengthW(HANDLE h) { (void)h; return ERR(E_INVALID_WINDOW_HANDLE, 0); }
int GetWindowTextW(HANDLE h, char16_t *buf, int max)
{ (void)h; if (buf && max > 0) buf[0] = 0; return ERR(E_INVALID_WINDOW_HANDLE, 0); }
BOOL DestroyIcon(HANDLE h) { (void)h; return OK(1); }
short GetAsyncKeyState(int vk) { (void)vk; return OK(0); }
BOOL GetCursorPos(POINT *p) { if (p) p->x = p->y = 0; return OK(1); }
HANDLE MonitorFromPoint(POINT pt, DWORD flags) { (void)pt; (void)flags; return OK((HANDLE)(intptr_t)0x10001); }
HANDLE MonitorFromWindow(HANDLE h, DWORD flags) { (void)h; (void)flags; return OK((HANDLE)(intptr_t)0x10001); }
static BOOL saverRunning;   /* set by SPI_SETSCREENSAVERRUNNING, as a starting saver does */
BOOL SystemParametersInfo(unsigned action, unsigned param, void *pv, unsigned winini)
{
  (void)winini;
  if (action == 0x61) { if (pv) *(BOOL *)pv = saverRunning; saverRunning = param != 0; }   /* SPI_SETSCREENSAVERRUNNING */
  if (action == 0x72 && pv) *(BOOL *)pv = saverRunning;   /* SPI_GETSCREENSAVERRUNNING */
  return OK(1);
}

/* SetWindowLongPtr / SetWindowLong: the value is kept per (handle, index) */
static struct { HANDLE h; int i; intptr_t v; } *longs; static int nlongs;
static intptr_t setlong(HANDLE h, int i, intptr_t v)
{
  intptr_t old = 0; int k;
  LOCK;
  for (k = 0; k < nlongs && !(longs[k].h == h && longs[k].i == i); k++) ;
  if (k == nlongs) { longs = realloc(longs, sizeof *longs * ++nlongs); longs[k].h = h; longs[k].i = i; longs[k].v = 0; }
  old = longs[k].v; longs[k].v = v;
  UNLOCK;
  return OK(old);
}
intptr_t SetWindowLongPtr(HANDLE h, int i, intptr_t v) { return setlong(h, i, v); }
int SetWindowLong(HANDLE h, int i, int v) { return (int)setlong(h, i, v); }
int GetWindowLongW(HANDLE h, int i)
{
  intptr_t v = 0;
  LOCK;
  for (int k = 0; k < nlongs; k++) if (longs[k].h == h && longs[k].i == i) v = longs[k].v;
  UNLOCK;
  return OK((int)v);
}

/* RegisterHotKey / UnregisterHotKey: (hwnd, id) -> (modifiers, key) */
static struct { HANDLE h; int id; unsigned mod, vk; } hot[256]; static int nhot;
BOOL RegisterHotKey(HANDLE h, int id, unsigned mod, unsigned vk)
{
  int k, at = -1;
  mod &= ~0x4000u;   /* MOD_NOREPEAT */
  LOCK;
  for (k = 0; k < nhot; k++) {
    if (hot[k].h == h && hot[k].id == id) at = k;
    else if (hot[k].mod == mod && hot[k].vk == vk) { UNLOCK; return ERR(E_HOTKEY_ALREADY_REGISTERED, 0); }
  }
  if (at < 0) { if (nhot == 256) { UNLOCK; return ERR(E_INVALID_PARAMETER, 0); } at = nhot++; }
  hot[at].h = h; hot[at].id = id; hot[at].mod = mod; hot[at].vk = vk;
  UNLOCK;
  return OK(1);
}
BOOL UnregisterHotKey(HANDLE h, int id)
{
  int k;
  LOCK;
  for (k = 0; k < nhot; k++)
    if (hot[k].h == h && hot[k].id == id) { hot[k] = hot[--nhot]; UNLOCK; return OK(1); }
  UNLOCK;
  return ERR(E_HOTKEY_NOT_REGISTERED, 0);
}

static intptr_t nextHandle = 0x5000;   /* RegisterPowerSettingNotification is with powrprof below */

BOOL ExitWindowsEx(unsigned flags, DWORD reason)
{
  const char *what = (flags & 2) ? "rebooted" : (flags & (1 | 8)) ? "shut down" : "logged off";
  fprintf(stderr, "stand-in: ExitWindowsEx(flags=0x%x, reason=0x%x) - the machine is not %s\n", flags, reason, what);
  return OK(1);
}

/* ---------------- dwmapi, shlwapi, shcore, wtsapi32, winmm ---------------- */
int DwmGetWindowAttribute(HANDLE h, DWORD attr, void *pv, DWORD cb)
{ (void)h; (void)attr; (void)pv; (void)cb; return OK((int)0x80070006); }   /* E_HANDLE: no window tracked */
/* ".pdf" is associated with the viewer stand-in pdfviewer.exe, found on PATH (stubs/host); any other
 * extension has no association. The size protocol: a NULL buffer gives S_FALSE and the length with the NUL. */
int AssocQueryStringW(DWORD flags, int str, const char16_t *assoc, const char16_t *extra, char16_t *out, DWORD *pcch)
{
  (void)flags; (void)extra;
  const char16_t pdf[] = u".pdf"; char path[4096] = ""; size_t k, n;
  for (k = 0; assoc && k < 5 && (assoc[k] | (assoc[k] >= u'A' && assoc[k] <= u'Z' ? 0x20 : 0)) == pdf[k]; k++) ;
  if (k < 5 || str != 2 || !pcch) return OK((int)0x80070483);   /* ASSOCSTR_EXECUTABLE of ".pdf" only */
  for (const char *p = getenv("PATH"); p && *p && !*path; p += n + (p[n] == ':')) {
    n = strcspn(p, ":");
    snprintf(path, sizeof path, "%.*s/pdfviewer.exe", (int)n, p);
    if (access(path, X_OK) != 0) *path = 0;
  }
  if (!*path) return OK((int)0x80070483);
  char16_t w[4096]; n = 0;   /* UTF-8 to UTF-16 (the Basic Multilingual Plane) */
  for (const unsigned char *q = (const unsigned char *)path; *q; n++) {
    unsigned c = *q++;
    if (c >= 0xE0 && q[0] && q[1]) { c = (c & 0x0F) << 12 | (q[0] & 0x3F) << 6 | (q[1] & 0x3F); q += 2; }
    else if (c >= 0xC0 && q[0]) { c = (c & 0x1F) << 6 | (q[0] & 0x3F); q++; }
    w[n] = (char16_t)c;
  }
  w[n] = 0;
  if (!out) { *pcch = (DWORD)n + 1; return OK(1); }
  if (*pcch < n + 1) { *pcch = (DWORD)n + 1; return OK((int)0x80004003); }   /* E_POINTER */
  memcpy(out, w, (n + 1) * sizeof *w);
  *pcch = (DWORD)n + 1;
  return OK(0);
}
int GetDpiForMonitor(HANDLE mon, int type, unsigned *x, unsigned *y)
{ (void)mon; (void)type; if (x) *x = 96; if (y) *y = 96; return OK(0); }
BOOL WTSRegisterSessionNotification(HANDLE h, DWORD flags) { (void)h; (void)flags; return OK(1); }
BOOL WTSUnRegisterSessionNotification(HANDLE h) { (void)h; return OK(1); }
BOOL PlaySound(const char16_t *s, HANDLE mod, DWORD flags) { (void)s; (void)mod; (void)flags; return OK(1); }

/* ---------------- powrprof ---------------- */
static const GUID gBalanced = {0x381b4222, 0xf694, 0x41f0, {0x96, 0x85, 0xff, 0x5b, 0xb2, 0x60, 0xdf, 0x2e}};
static const GUID gSaver = {0xa1841308, 0x3541, 0x4fab, {0xbc, 0x81, 0xf7, 0x15, 0x56, 0xf2, 0x0b, 0x4a}};
static const GUID gHighPerf = {0x8c5e7fda, 0xe8bf, 0x4a96, {0x9a, 0x85, 0xa6, 0xe2, 0x3a, 0x8c, 0x63, 0x5c}};
static const GUID gVideo = {0x7516b95f, 0xf776, 0x4464, {0x8c, 0x53, 0x06, 0x16, 0x7f, 0x40, 0xcc, 0x99}};
static const GUID gProcessor = {0x54533251, 0x82be, 0x4824, {0x96, 0xc1, 0x47, 0xb6, 0x0b, 0x74, 0x0d, 0x00}};
/* the settings kept: brightness, processor min, processor max, cooling policy */
static const struct { const GUID *sub; GUID g; DWORD max; } settings[4] = {
  {&gVideo, {0xaded5e82, 0xb909, 0x4619, {0x99, 0x49, 0xf5, 0xd7, 0x1d, 0xac, 0x0b, 0xcb}}, 100},
  {&gProcessor, {0x893dee8e, 0x2bef, 0x41e0, {0x89, 0xc6, 0xb5, 0x5d, 0x09, 0x29, 0x96, 0x4c}}, 100},
  {&gProcessor, {0xbc5038f7, 0x23e0, 0x4960, {0x96, 0xda, 0x33, 0xab, 0xaf, 0x59, 0x35, 0xec}}, 100},
  {&gProcessor, {0x94d3a615, 0xa899, 0x4ac5, {0xae, 0x2b, 0xe4, 0xd8, 0xf6, 0x34, 0x36, 0x7f}}, 1},
};
#define NAMEMAX 256
#define DESCMAX 1024
typedef struct { GUID g; char16_t name[NAMEMAX], desc[DESCMAX]; DWORD ac[4], dc[4]; } scheme_t;
/* defaults of the standard schemes: AC and DC for brightness, cpu min, cpu max, cooling (1 active, 0 passive) */
static const struct { const GUID *g; const char16_t *name, *desc; DWORD ac[4], dc[4]; } std[3] = {
  {&gBalanced, u"バランス", u"利用可能な場合にはパフォーマンスを最大限に高め、アイドル状態のときには電力を節約します。",
   {100, 5, 100, 1}, {70, 5, 100, 0}},
  {&gSaver, u"省電力", u"可能な場合にはコンピューターのパフォーマンスを落として電力を節約します。",
   {70, 5, 100, 0}, {40, 5, 70, 0}},
  {&gHighPerf, u"高パフォーマンス", u"パフォーマンスと応答性を優先します。",
   {100, 100, 100, 1}, {100, 100, 100, 0}},
};
static scheme_t schemes[64]; static int nschemes = -1; static GUID active;
static GUID toldActive; static DWORD toldAc[4];   /* what was last announced (WM_POWERBROADCAST below) */
static void announce(void);

static int geq(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }
static size_t u16len(const char16_t *s, size_t max) { size_t n = 0; while (n < max && s[n]) n++; return n; }
static void u16set(char16_t *d, size_t cap, const char16_t *s, size_t n)
{ if (n > cap - 1) n = cap - 1; memcpy(d, s, n * sizeof *d); d[n] = 0; }
static void setdefault(scheme_t *s, int k)
{
  s->g = *std[k].g;
  u16set(s->name, NAMEMAX, std[k].name, u16len(std[k].name, NAMEMAX));
  u16set(s->desc, DESCMAX, std[k].desc, u16len(std[k].desc, DESCMAX));
  memcpy(s->ac, std[k].ac, sizeof s->ac); memcpy(s->dc, std[k].dc, sizeof s->dc);
}
static void init(void)   /* under LOCK */
{
  if (nschemes >= 0) return;
  for (int k = 0; k < 3; k++) setdefault(&schemes[k], k);
  nschemes = 3; active = gBalanced;
  toldActive = active; memcpy(toldAc, schemes[0].ac, sizeof toldAc);
}
static scheme_t *find(const GUID *g)   /* under LOCK */
{
  init();
  if (g) for (int k = 0; k < nschemes; k++) if (geq(&schemes[k].g, g)) return &schemes[k];
  return NULL;
}
static int stdindex(const GUID *g) { for (int k = 0; k < 3; k++) if (geq(std[k].g, g)) return k; return -1; }
static void newguid(GUID *g)
{
  FILE *f = fopen("/dev/urandom", "rb");
  if (!f || fread(g, sizeof *g, 1, f) != 1) for (size_t i = 0; i < sizeof *g; i++) ((uint8_t *)g)[i] = (uint8_t)rand();
  if (f) fclose(f);
  g->d3 = (uint16_t)((g->d3 & 0x0fff) | 0x4000); g->d4[0] = (uint8_t)((g->d4[0] & 0x3f) | 0x80);
}

DWORD PowerGetActiveScheme(HANDLE root, GUID **out)
{
  (void)root;
  if (!out) return OK(E_INVALID_PARAMETER);
  GUID *p = malloc(sizeof *p);   /* freed by LocalFree */
  LOCK; init(); *p = active; UNLOCK;
  *out = p;
  return OK(0);
}
DWORD PowerSetActiveScheme(HANDLE root, const GUID *g)
{
  (void)root;
  LOCK;
  DWORD r = !g ? E_INVALID_PARAMETER : !find(g) ? E_FILE_NOT_FOUND : (active = *g, 0);
  UNLOCK;
  announce();
  return OK(r);
}
DWORD PowerRestoreDefaultPowerSchemes(void)
{
  LOCK;
  for (int k = 0; k < 3; k++) setdefault(&schemes[k], k);
  nschemes = 3; active = gBalanced;   /* custom schemes are removed */
  UNLOCK;
  announce();
  return OK(0);
}
DWORD PowerCanRestoreIndividualDefaultPowerScheme(const GUID *g)
{
  LOCK; DWORD r = (g && find(g) && stdindex(g) >= 0) ? 0 : E_FILE_NOT_FOUND; UNLOCK;
  return OK(r);
}
DWORD PowerRestoreIndividualDefaultPowerScheme(const GUID *g)
{
  LOCK;
  scheme_t *s = g ? find(g) : NULL; int k = g ? stdindex(g) : -1;
  if (s && k >= 0) setdefault(s, k);
  UNLOCK;
  announce();
  return OK((s && k >= 0) ? 0 : E_FILE_NOT_FOUND);
}
DWORD PowerDeleteScheme(HANDLE root, const GUID *g)
{
  (void)root;
  DWORD r = 0;
  LOCK;
  scheme_t *s = g ? find(g) : NULL;
  if (!s) r = E_FILE_NOT_FOUND;
  else if (geq(g, &active)) r = E_ACCESS_DENIED;   /* the active scheme cannot be deleted */
  else *s = schemes[--nschemes];
  UNLOCK;
  return OK(r);
}
DWORD PowerDuplicateScheme(HANDLE root, const GUID *src, GUID **dst)
{
  (void)root;
  if (!src || !dst) return OK(E_INVALID_PARAMETER);
  DWORD r = 0;
  LOCK;
  scheme_t *s = find(src);
  GUID g;
  if (*dst) g = **dst; else newguid(&g);
  if (!s) r = E_FILE_NOT_FOUND;
  else if (find(&g)) r = E_ALREADY_EXISTS;
  else if (nschemes == (int)(sizeof schemes / sizeof *schemes)) r = E_INVALID_PARAMETER;
  else {
    schemes[nschemes] = *s; schemes[nschemes].g = g; nschemes++;   /* same values, name and description */
    if (!*dst) { *dst = malloc(sizeof g); **dst = g; }   /* freed by LocalFree */
  }
  UNLOCK;
  return OK(r);
}
static DWORD writestr(const GUID *g, const void *sub, const void *set, const char16_t *buf, DWORD size, int desc)
{
  if (!g || sub || set || !buf) return OK(E_INVALID_PARAMETER);   /* only scheme names and descriptions */
  LOCK;
  scheme_t *s = find(g);
  if (s) {
    if (desc) u16set(s->desc, DESCMAX, buf, u16len(buf, size / 2));
    else u16set(s->name, NAMEMAX, buf, u16len(buf, size / 2));
  }
  UNLOCK;
  return OK(s ? 0 : E_FILE_NOT_FOUND);
}
DWORD PowerWriteFriendlyName(HANDLE root, const GUID *g, const GUID *sub, const GUID *set, const char16_t *buf, DWORD size)
{ (void)root; return writestr(g, sub, set, buf, size, 0); }
DWORD PowerWriteDescription(HANDLE root, const GUID *g, const GUID *sub, const GUID *set, const char16_t *buf, DWORD size)
{ (void)root; return writestr(g, sub, set, buf, size, 1); }
/* size protocol: a NULL buffer returns the needed size in bytes (with the terminating NUL) */
static DWORD readstr(const GUID *g, const void *sub, const void *set, uint8_t *buf, DWORD *size, int desc)
{
  if (!g || sub || set || !size) return OK(E_INVALID_PARAMETER);
  DWORD r = 0;
  LOCK;
  scheme_t *s = find(g);
  if (!s) r = E_FILE_NOT_FOUND;
  else {
    const char16_t *str = desc ? s->desc : s->name;
    DWORD need = (DWORD)((u16len(str, desc ? DESCMAX : NAMEMAX) + 1) * sizeof(char16_t));
    if (buf && *size < need) r = E_MORE_DATA;
    else if (buf) memcpy(buf, str, need);
    *size = need;
  }
  UNLOCK;
  return OK(r);
}
DWORD PowerReadFriendlyName(HANDLE root, const GUID *g, const GUID *sub, const GUID *set, uint8_t *buf, DWORD *size)
{ (void)root; return readstr(g, sub, set, buf, size, 0); }
DWORD PowerReadDescription(HANDLE root, const GUID *g, const GUID *sub, const GUID *set, uint8_t *buf, DWORD *size)
{ (void)root; return readstr(g, sub, set, buf, size, 1); }
DWORD PowerEnumerate(HANDLE root, const GUID *g, const GUID *sub, DWORD access, DWORD index, uint8_t *buf, DWORD *size)
{
  (void)root; (void)g; (void)sub;
  if (access != 16 || !size) return OK(E_INVALID_PARAMETER);   /* ACCESS_SCHEME only */
  DWORD r = 0;
  LOCK;
  init();
  if ((int)index >= nschemes) r = E_NO_MORE_ITEMS;
  else if (buf && *size < sizeof(GUID)) r = E_MORE_DATA;
  else if (buf) memcpy(buf, &schemes[index].g, sizeof(GUID));
  if (r != E_NO_MORE_ITEMS) *size = sizeof(GUID);
  UNLOCK;
  return OK(r);
}
static DWORD value(const GUID *g, const GUID *sub, const GUID *set, DWORD *get, DWORD put, int dc)
{
  if (!g || !sub || !set) return OK(E_INVALID_PARAMETER);
  int k;
  for (k = 0; k < 4 && !(geq(&settings[k].g, set) && geq(settings[k].sub, sub)); k++) ;
  if (k == 4) return OK(E_FILE_NOT_FOUND);
  if (!get && put > settings[k].max) return OK(E_INVALID_PARAMETER);
  LOCK;
  scheme_t *s = find(g);
  if (s) { DWORD *v = dc ? &s->dc[k] : &s->ac[k]; if (get) *get = *v; else *v = put; }
  UNLOCK;
  if (!get) announce();
  return OK(s ? 0 : E_FILE_NOT_FOUND);
}
DWORD PowerReadACValueIndex(HANDLE root, const GUID *g, const GUID *sub, const GUID *set, DWORD *v)
{ (void)root; return v ? value(g, sub, set, v, 0, 0) : OK(E_INVALID_PARAMETER); }
DWORD PowerReadDCValueIndex(HANDLE root, const GUID *g, const GUID *sub, const GUID *set, DWORD *v)
{ (void)root; return v ? value(g, sub, set, v, 0, 1) : OK(E_INVALID_PARAMETER); }
DWORD PowerWriteACValueIndex(HANDLE root, const GUID *g, const GUID *sub, const GUID *set, DWORD v)
{ (void)root; return value(g, sub, set, NULL, v, 0); }
DWORD PowerWriteDCValueIndex(HANDLE root, const GUID *g, const GUID *sub, const GUID *set, DWORD v)
{ (void)root; return value(g, sub, set, NULL, v, 1); }

/*
 * WM_POWERBROADCAST, as Windows sends it: RegisterPowerSettingNotification keeps (window, setting)
 * and tells the window the current value at once; after each change of the active scheme, or of a
 * kept setting's AC value in the active scheme (the stand-in is on AC), each window registered for
 * what changed gets PBT_POWERSETTINGCHANGE with a POWERBROADCAST_SETTING (setting GUID, data
 * length, data: the scheme's GUID, or the DWORD value; the cooling policy as 0 active, 1 passive).
 * The message is posted into the form's own queue through Mono's Windows Forms
 * (System.Windows.Forms.XplatUI.PostMessage, called through the runtime's embedding functions,
 * found in the process): an X11 event would cut lParam to 32 bits. A ring of buffers holds the
 * data until the message is read.
 */
#include <dlfcn.h>
static const GUID gActiveScheme = {0x31f9f286, 0x5084, 0x42fe, {0xb7, 0x20, 0x2b, 0x02, 0x64, 0x99, 0x37, 0x63}};
typedef struct { HANDLE h, id; int k; } reg_t;   /* k: settings[k], or 4 the active scheme */
static reg_t regs[64]; static int nregs;
static void current(GUID *act, DWORD *ac)   /* under LOCK: the active scheme and its AC values */
{ init(); *act = active; memcpy(ac, find(&active)->ac, sizeof toldAc); }
static void post(HANDLE h, const GUID *g, const void *data, DWORD len)
{
  static void *method; static uint8_t ring[256][40]; static unsigned next;
  void *(*invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
  if (!method && invoke) {
    void *(*image)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
    void *(*cls)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*meth)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    void *img = image("System.Windows.Forms"), *c = img ? cls(img, "System.Windows.Forms", "XplatUI") : NULL;
    method = c ? meth(c, "PostMessage", 4) : NULL;
  }
  if (!method) return;   /* not in a Windows Forms program */
  uint8_t *p = ring[__sync_fetch_and_add(&next, 1) % 256];
  memcpy(p, g, sizeof *g); memcpy(p + 16, &len, 4); memcpy(p + 20, data, len);
  int msg = 0x0218;   /* WM_POWERBROADCAST */
  intptr_t wp = 0x8013, lp = (intptr_t)p;   /* PBT_POWERSETTINGCHANGE */
  void *args[4] = {&h, &msg, &wp, &lp}, *exc = NULL;
  invoke(method, NULL, args, &exc);
}
static void tell(const reg_t *r, const GUID *act, const DWORD *ac)
{
  if (r->k == 4) { post(r->h, &gActiveScheme, act, sizeof *act); return; }
  DWORD v = r->k == 3 ? !ac[3] : ac[r->k];
  post(r->h, &settings[r->k].g, &v, sizeof v);
}
static void announce(void)   /* after a change: tells each window what changed for it */
{
  reg_t to[64]; int n = 0; GUID act; DWORD ac[4];
  LOCK;
  current(&act, ac);
  for (int i = 0; i < nregs; i++)
    if (regs[i].k == 4 ? !geq(&act, &toldActive) : ac[regs[i].k] != toldAc[regs[i].k]) to[n++] = regs[i];
  toldActive = act; memcpy(toldAc, ac, sizeof ac);
  UNLOCK;
  for (int i = 0; i < n; i++) tell(&to[i], &act, ac);
}
HANDLE RegisterPowerSettingNotification(HANDLE h, const GUID *g, DWORD flags)
{
  (void)flags;
  reg_t r = {h, 0, 0}; GUID act; DWORD ac[4];
  while (r.k < 4 && !(g && geq(&settings[r.k].g, g))) r.k++;
  if (r.k == 4 && !(g && geq(g, &gActiveScheme))) r.k = -1;   /* a setting the stand-in does not keep */
  LOCK;
  current(&act, ac);
  r.id = (HANDLE)++nextHandle;
  if (r.k >= 0 && nregs < 64) regs[nregs++] = r;
  UNLOCK;
  if (r.k >= 0) tell(&r, &act, ac);   /* the current value, at once */
  return OK(r.id);
}
BOOL UnregisterPowerSettingNotification(HANDLE id)
{
  LOCK;
  for (int i = 0; i < nregs; i++) if (regs[i].id == id) { regs[i] = regs[--nregs]; break; }
  UNLOCK;
  return OK(1);
}

unsigned char GetPwrCapabilities(void *spc)
{
  if (!spc) return ERR(E_INVALID_PARAMETER, 0);
  memset(spc, 0, 76);   /* SYSTEM_POWER_CAPABILITIES; AoAc FALSE */
  return OK(1);
}
/* the callback is stored and never called: no suspend happens here */
static struct { void *callback, *context; } suspendParams;
DWORD PowerRegisterSuspendResumeNotification(DWORD flags, HANDLE recipient, HANDLE *reg)
{
  if (flags != 2 || !recipient || !reg) return OK(E_INVALID_PARAMETER);   /* DEVICE_NOTIFY_CALLBACK */
  LOCK; memcpy(&suspendParams, recipient, sizeof suspendParams); *reg = (HANDLE)++nextHandle; UNLOCK;
  return OK(0);
}
unsigned char SetSuspendState(unsigned char hibernate, unsigned char force, unsigned char wakeDisabled)
{
  fprintf(stderr, "stand-in: SetSuspendState(hibernate=%d, force=%d, wakeupEventsDisabled=%d) - the machine is not %s\n",
    hibernate, force, wakeDisabled, hibernate ? "hibernated" : "suspended");
  return OK(1);
}
