/*
 * Stand-in for the Windows calls (user32, shell32) that reach KnobMan: not Windows.
 * Built as libuser32.so, libUser32.so and libshell32.so, the names Mono looks up for
 * "user32.dll", "User32.dll" and "shell32.dll". A window handle is the loopback TCP port of
 * the KnobMan stand-in (stubs/KnobMan), which keeps its pid in <temp>/knobman-windows/<handle>.
 */
#include <arpa/inet.h>
#include <dirent.h>
#include <dlfcn.h>
#include <netinet/in.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define WM_SETTEXT 0x000C
#define ANSWER_SIZE 65536

/* Sends one request line to the window and reads its one-line answer; 0 when no window answers */
static int request(void *hwnd, char command, const char *text, char *answer)
{
    intptr_t port = (intptr_t)hwnd;
    struct sockaddr_in address;
    int fd, length = 0, n;
    if (port <= 0 || port > 65535)
        return 0;
    fd = socket(AF_INET, SOCK_STREAM, 0);
    memset(&address, 0, sizeof(address));
    address.sin_family = AF_INET;
    address.sin_port = htons((uint16_t)port);
    address.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if (fd < 0 || connect(fd, (struct sockaddr *)&address, sizeof(address)) != 0)
    {
        if (fd >= 0)
            close(fd);
        return 0;
    }
    if (write(fd, &command, 1) != 1 || write(fd, text, strlen(text)) < 0 || write(fd, "\n", 1) != 1)
    {
        close(fd);
        return 0;
    }
    while (length < ANSWER_SIZE - 1 && (n = read(fd, answer + length, ANSWER_SIZE - 1 - length)) > 0)
        length += n;
    close(fd);
    answer[length] = 0;
    if (length > 0 && answer[length - 1] == '\n')
        answer[length - 1] = 0;
    return 1;
}

intptr_t SendMessage(void *hwnd, int msg, void *wParam, const char *lParam)
{
    static char answer[ANSWER_SIZE];
    if (msg != WM_SETTEXT || lParam == NULL)
        return 0;
    return request(hwnd, 'S', lParam, answer);
}

int SetWindowText(void *hwnd, const char *text)
{
    return (int)SendMessage(hwnd, WM_SETTEXT, NULL, text);
}

int GetWindowTextLength(void *hwnd)
{
    static char answer[ANSWER_SIZE];
    return request(hwnd, 'G', "", answer) ? (int)strlen(answer) : 0;
}

int GetWindowText(void *hwnd, char *text, int maxCount)
{
    static char answer[ANSWER_SIZE];
    if (maxCount <= 0 || !request(hwnd, 'G', "", answer))
        return 0;
    strncpy(text, answer, maxCount - 1);
    text[maxCount - 1] = 0;
    return (int)strlen(text);
}

uint32_t GetWindowThreadProcessId(void *hwnd, uint32_t *processId)
{
    static char answer[ANSWER_SIZE];
    uint32_t pid = request(hwnd, 'P', "", answer) ? (uint32_t)strtoul(answer, NULL, 10) : 0;
    if (processId != NULL)
        *processId = pid;
    return pid;
}

int EnumWindows(int (*enumFunc)(void *, void *), void *lParam)
{
    char folder[4096];
    const char *temp = getenv("TMPDIR");
    struct dirent *entry;
    DIR *dir;
    snprintf(folder, sizeof(folder), "%s/knobman-windows", temp != NULL && *temp ? temp : "/tmp");
    dir = opendir(folder);
    if (dir == NULL)
        return 1;
    while ((entry = readdir(dir)) != NULL)
    {
        /* A window whose process is gone (a stand-in that was killed) is left out */
        char path[8192];
        long handle = strtol(entry->d_name, NULL, 10), pid = 0;
        FILE *file;
        snprintf(path, sizeof(path), "%s/%s", folder, entry->d_name);
        if (handle <= 0 || (file = fopen(path, "r")) == NULL)
            continue;
        if (fscanf(file, "%ld", &pid) != 1)
            pid = 0;
        fclose(file);
        if (pid > 0 && kill((pid_t)pid, 0) == 0 && !enumFunc((void *)(intptr_t)handle, lParam))
            break;
    }
    closedir(dir);
    return 1;
}

/* The icon: a blank 16x16 bitmap made with libgdiplus, whose HICON Mono's Icon.FromHandle takes */
typedef struct
{
    uint32_t version;
    void *debugEventCallback;
    int suppressBackgroundThread;
    int suppressExternalCodecs;
} GdiplusStartupInput;

typedef struct
{
    void *hIcon;
} SHFILEINFO;

static void *gdiplus(const char *name)
{
    static void *library;
    static uintptr_t token;
    if (library == NULL)
    {
        GdiplusStartupInput input = {1, NULL, 0, 0};
        library = dlopen("libgdiplus.so.0", RTLD_NOW);
        if (library == NULL)
            return NULL;
        ((int (*)(uintptr_t *, GdiplusStartupInput *, void *))dlsym(library, "GdiplusStartup"))(&token, &input, NULL);
    }
    return dlsym(library, name);
}

void *SHGetFileInfo(const char *path, uint32_t fileAttributes, SHFILEINFO *info, uint32_t infoSize, uint32_t flags)
{
    void *bitmap = NULL;
    int (*createBitmap)(int, int, int, int, void *, void **) = gdiplus("GdipCreateBitmapFromScan0");
    int (*createIcon)(void *, void **) = gdiplus("GdipCreateHICONFromBitmap");
    int (*dispose)(void *) = gdiplus("GdipDisposeImage");
    info->hIcon = NULL;
    if (createBitmap == NULL || createBitmap(16, 16, 0, 0x0026200A, NULL, &bitmap) != 0)
        return NULL;
    createIcon(bitmap, &info->hIcon);
    dispose(bitmap);
    return info->hIcon;
}

int DestroyIcon(void *icon)
{
    int (*dispose)(void *) = gdiplus("GdipDisposeImage");
    return dispose != NULL && icon != NULL && dispose(icon) == 0;
}
