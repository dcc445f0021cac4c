/* Stand-in for FenbeRexUnmangedUtilities.dll, the agent's native utilities library (README, "Stand-ins").
 * src/GalleNia.csproj builds it with gcc as a shared object under the Windows name, beside GalleNia.exe.
 * Pipes are Mono's named pipes: Unix sockets at $TMPDIR (or /tmp) + "CoreFxPipe_<name>".
 * Each export returns int 1/0: the C# delegates' bool is marshalled as a 4-byte BOOL. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/socket.h>
#include <sys/un.h>
#include <X11/Xlib.h>

/* The worker's pipe for the hot key; the setting FENBEREX_WORKER_PIPE names another. */
#define WORKER_PIPE "FenbeRexWorkerHotKey"

/* A socket connected to the pipe, or -1 when nobody listens on it. */
static int ConnectPipe(const char *a_szName)
{
    struct sockaddr_un l_Address = { .sun_family = AF_UNIX };
    const char *l_szTemp = getenv("TMPDIR");
    int l_iSocket;

    if (l_szTemp == NULL || *l_szTemp == '\0') l_szTemp = "/tmp";
    if (snprintf(l_Address.sun_path, sizeof l_Address.sun_path, "%s%sCoreFxPipe_%s", l_szTemp,
                 l_szTemp[strlen(l_szTemp) - 1] == '/' ? "" : "/", a_szName) >= (int)sizeof l_Address.sun_path)
        return -1;
    l_iSocket = socket(AF_UNIX, SOCK_STREAM, 0);
    if (l_iSocket >= 0 && connect(l_iSocket, (struct sockaddr *)&l_Address, sizeof l_Address) != 0)
    {
        close(l_iSocket);
        l_iSocket = -1;
    }
    return l_iSocket;
}

/* Writes the text (UTF-8) and closes the pipe, so the reader sees its end. */
static int WriteAndClose(int a_iSocket, const char *a_szText, size_t a_uLength)
{
    ssize_t l_iSent = 0;
    while (a_uLength > 0 && (l_iSent = send(a_iSocket, a_szText, a_uLength, MSG_NOSIGNAL)) > 0)
    {
        a_szText += l_iSent;
        a_uLength -= (size_t)l_iSent;
    }
    close(a_iSocket);
    return a_uLength == 0;
}

int HotKeyEvent(void)
{
    const char *l_szPipe = getenv("FENBEREX_WORKER_PIPE");
    int l_iSocket = ConnectPipe(l_szPipe != NULL && *l_szPipe != '\0' ? l_szPipe : WORKER_PIPE);
    return l_iSocket >= 0 && WriteAndClose(l_iSocket, "HotKeyEvent", strlen("HotKeyEvent"));
}

int ExtractDisplayInformation(const uint16_t *a_szPipeName)
{
    char l_szPipe[256], l_szText[4096];
    size_t l_uLength = 0, l_uUsed = 0;
    Display *l_pDisplay;
    int l_iSocket, i;

    if (a_szPipeName == NULL) return 0;
    /* UTF-16 to UTF-8 (characters of the basic plane). */
    for (; *a_szPipeName != 0 && l_uLength + 4 < sizeof l_szPipe; a_szPipeName++)
    {
        uint16_t c = *a_szPipeName;
        if (c < 0x80) l_szPipe[l_uLength++] = (char)c;
        else if (c < 0x800) { l_szPipe[l_uLength++] = (char)(0xC0 | c >> 6); l_szPipe[l_uLength++] = (char)(0x80 | (c & 0x3F)); }
        else { l_szPipe[l_uLength++] = (char)(0xE0 | c >> 12); l_szPipe[l_uLength++] = (char)(0x80 | (c >> 6 & 0x3F)); l_szPipe[l_uLength++] = (char)(0x80 | (c & 0x3F)); }
    }
    l_szPipe[l_uLength] = '\0';

    l_pDisplay = XOpenDisplay(NULL);
    if (l_pDisplay == NULL) return 0;
    l_uUsed = (size_t)snprintf(l_szText, sizeof l_szText, "Display %s: %d screen(s)\n", DisplayString(l_pDisplay), ScreenCount(l_pDisplay));
    for (i = 0; i < ScreenCount(l_pDisplay) && l_uUsed < sizeof l_szText; i++)
    {
        l_uUsed += (size_t)snprintf(l_szText + l_uUsed, sizeof l_szText - l_uUsed, "Screen %d: %dx%d pixels (%dx%d mm), depth %d\n", i,
                                    DisplayWidth(l_pDisplay, i), DisplayHeight(l_pDisplay, i),
                                    DisplayWidthMM(l_pDisplay, i), DisplayHeightMM(l_pDisplay, i), DefaultDepth(l_pDisplay, i));
    }
    XCloseDisplay(l_pDisplay);
    if (l_uUsed > sizeof l_szText - 1) l_uUsed = sizeof l_szText - 1;

    l_iSocket = ConnectPipe(l_szPipe);
    return l_iSocket >= 0 && WriteAndClose(l_iSocket, l_szText, l_uUsed);
}
