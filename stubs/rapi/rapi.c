/* rapi.c - stand-in for the Windows CE Remote API (rapi.dll) of a device this machine lacks.
 * The 001 project builds it with gcc into librapi.so, which Mono loads for DllImport("rapi.dll").
 * The device is the folder named by the environment variable RAPI_STUB_DEVICE_DIR (unset or no
 * folder: no device). Device path \A\b.txt is <folder>/A/b.txt. Registry key
 * HKEY_LOCAL_MACHINE\X\Y is the folder <folder>/registry/HKEY_LOCAL_MACHINE/X/Y and each value in
 * it is a file named after the value: text "dword:" and hex digits (as in .reg files, e.g.
 * dword:00000001) is a REG_DWORD, any other text is a REG_SZ (UTF-8, one trailing newline
 * dropped, at most 4095 bytes). Names are case-sensitive, unlike on CE. Only the functions the
 * RAPI class calls are here; CeRegEnumValue gives value names only. Wide strings are UTF-16. */
#include <dirent.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define N 4096
#define HKLM ((intptr_t)(int32_t)0x80000002)
typedef uint16_t WCHAR;
typedef uint32_t DWORD;
enum { OK = 0, NOT_FOUND = 2, MORE_DATA = 234, NO_MORE_ITEMS = 259 };

static const char *device(void)
{
    struct stat st;
    const char *d = getenv("RAPI_STUB_DEVICE_DIR");
    return d && !stat(d, &st) && S_ISDIR(st.st_mode) ? d : NULL;
}

static size_t to_utf16(const char *s, size_t len, WCHAR *out)
{
    const unsigned char *p = (const unsigned char *)s, *e = p + len;
    size_t n = 0;
    while (p < e) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= more ? 0x3F >> more : 0x7F;
        while (more-- > 0 && p < e)
            c = c << 6 | (*p++ & 0x3F);
        if (c >= 0x10000) {
            c -= 0x10000;
            out[n++] = 0xD800 | c >> 10;
            c = 0xDC00 | (c & 0x3FF);
        }
        out[n++] = c;
    }
    out[n] = 0;
    return n;
}

/* <base>/<sub> in UTF-8, with the backslashes of sub made slashes; 0 when base is NULL */
static int path(char *out, const char *base, const WCHAR *sub)
{
    size_t i = (size_t)snprintf(out, N, "%s/", base ? base : "");
    for (; base && *sub && i + 5 < N; sub++) {
        uint32_t c = *sub;
        if (c >= 0xD800 && c < 0xDC00 && sub[1] >= 0xDC00 && sub[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++sub - 0xDC00);
        if (c < 0x80)
            out[i++] = c == '\\' ? '/' : c;
        else if (c < 0x800) {
            out[i++] = 0xC0 | c >> 6;
            out[i++] = 0x80 | (c & 0x3F);
        } else if (c < 0x10000) {
            out[i++] = 0xE0 | c >> 12;
            out[i++] = 0x80 | (c >> 6 & 0x3F);
            out[i++] = 0x80 | (c & 0x3F);
        } else {
            out[i++] = 0xF0 | c >> 18;
            out[i++] = 0x80 | (c >> 12 & 0x3F);
            out[i++] = 0x80 | (c >> 6 & 0x3F);
            out[i++] = 0x80 | (c & 0x3F);
        }
    }
    out[i] = 0;
    return base != NULL;
}

/* a registry key handle is HKLM or the malloc'd folder path of a key CeRegOpenKeyEx opened */
static int key_path(char *out, intptr_t key, const WCHAR *sub)
{
    char root[N];
    if (key != HKLM)
        return path(out, (const char *)key, sub);
    if (!device())
        return 0;
    snprintf(root, N, "%s/registry/HKEY_LOCAL_MACHINE", device());
    return path(out, root, sub);
}

int32_t CeRapiInit(void)
{
    return device() ? 0 : (int32_t)0x80004005; /* E_FAIL; a real CE waits for a device */
}

int32_t CeRapiUninit(void)
{
    return 0;
}

DWORD CeGetFileAttributes(const WCHAR *name)
{
    char p[N];
    struct stat st;
    if (!path(p, device(), name) || stat(p, &st))
        return 0xFFFFFFFF;
    return S_ISDIR(st.st_mode) ? 0x10 : 0x80; /* FILE_ATTRIBUTE_DIRECTORY, _NORMAL */
}

/* creation: 1 CREATE_NEW, 2 CREATE_ALWAYS, 3 OPEN_EXISTING; GENERIC_WRITE opens write-only */
intptr_t CeCreateFile(const WCHAR *name, DWORD access, DWORD share, void *sa, DWORD creation,
                      DWORD flags, intptr_t templ)
{
    static const int how[] = { 0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0 };
    char p[N];
    if (creation < 1 || creation > 3 || !path(p, device(), name))
        return -1; /* INVALID_HANDLE_VALUE */
    return open(p, (access & 0x40000000 ? O_WRONLY : O_RDONLY) | how[creation], 0644);
}

int32_t CeReadFile(intptr_t h, void *buf, DWORD n, DWORD *done, void *ov)
{
    ssize_t r = read((int)h, buf, n);
    *done = r < 0 ? 0 : (DWORD)r;
    return r >= 0;
}

int32_t CeWriteFile(intptr_t h, const void *buf, DWORD n, DWORD *done, void *ov)
{
    ssize_t r = write((int)h, buf, n);
    *done = r < 0 ? 0 : (DWORD)r;
    return r >= 0;
}

int32_t CeCloseHandle(intptr_t h)
{
    return close((int)h) == 0;
}

int32_t CeRegOpenKeyEx(intptr_t key, const WCHAR *sub, DWORD opt, DWORD sam, intptr_t *out)
{
    char p[N];
    struct stat st;
    if (!key_path(p, key, sub) || stat(p, &st) || !S_ISDIR(st.st_mode))
        return NOT_FOUND;
    *out = (intptr_t)strdup(p);
    return OK;
}

int32_t CeRegCloseKey(intptr_t key)
{
    if (key != HKLM)
        free((void *)key);
    return OK;
}

/* names the index-th value (file) of the key in name order; type and data are not filled */
int32_t CeRegEnumValue(intptr_t key, DWORD index, WCHAR *name, DWORD *cch, DWORD *res,
                       DWORD *type, void *data, DWORD *cb)
{
    char dir[N], f[N + 256];
    WCHAR w[N + 1], none = 0;
    struct dirent **list;
    struct stat st;
    int32_t r = NO_MORE_ITEMS;
    int i, n;
    if (!key_path(dir, key, &none) || (n = scandir(dir, &list, NULL, alphasort)) < 0)
        return NOT_FOUND;
    for (i = 0; i < n; i++) {
        snprintf(f, sizeof f, "%s%s", dir, list[i]->d_name);
        if (r == NO_MORE_ITEMS && !stat(f, &st) && S_ISREG(st.st_mode) && index-- == 0) {
            size_t len = to_utf16(list[i]->d_name, strlen(list[i]->d_name), w);
            r = len < *cch ? OK : MORE_DATA;
            if (r == OK)
                memcpy(name, w, 2 * (len + 1));
            *cch = len;
        }
        free(list[i]);
    }
    free(list);
    return r;
}

int32_t CeRegQueryValueEx(intptr_t key, const WCHAR *name, DWORD *res, DWORD *type, void *data,
                          DWORD *cb)
{
    char p[N], text[N];
    WCHAR w[N];
    struct stat st;
    FILE *f;
    size_t len;
    DWORD need, dw;
    const void *src = w;
    if (!key_path(p, key, name) || stat(p, &st) || !S_ISREG(st.st_mode) || !(f = fopen(p, "rb")))
        return NOT_FOUND;
    len = fread(text, 1, N - 1, f);
    fclose(f);
    if (len && text[len - 1] == '\n')
        len--;
    text[len] = 0;
    if (!strncmp(text, "dword:", 6)) {
        dw = (DWORD)strtoul(text + 6, NULL, 16);
        src = &dw;
        need = 4;
        *type = 4; /* REG_DWORD */
    } else {
        need = 2 * (DWORD)(to_utf16(text, len, w) + 1);
        *type = 1; /* REG_SZ */
    }
    if (data && *cb < need) {
        *cb = need;
        return MORE_DATA;
    }
    if (data)
        memcpy(data, src, need);
    *cb = need;
    return OK;
}
