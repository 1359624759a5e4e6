/* Stand-in for the few Windows system functions the parts call through DllImport (user32, shell32, mpr): there is
   no Windows shell here, so no icon is found in a file, no window or menu exists, and no drive is mapped to a share.
   Built as libuser32.so, libShell32.so and libmpr.so, the names Mono looks for. */
#include <stdint.h>

typedef uint16_t wchar16;

/* user32: there is no icon handle of Windows' own to free. */
int DestroyIcon(void *icon) { (void)icon; return 1; }
/* user32: no window of this program has the focus. */
void *GetForegroundWindow(void) { return 0; }
/* user32: a window without a system menu. */
void *GetSystemMenu(void *window, int revert) { (void)window; (void)revert; return 0; }
/* user32: the menu item did not exist (-1). */
int EnableMenuItem(void *menu, uint32_t item, uint32_t enable) { (void)menu; (void)item; (void)enable; return -1; }

/* shell32: the file holds no icons. */
int ExtractIconExW(const wchar16 *file, int index, void **large, void **small, int count)
{
    (void)file; (void)index; (void)count;
    if (large) *large = 0;
    if (small) *small = 0;
    return 0;
}

/* mpr: ERROR_NOT_CONNECTED (2250), the path is on no network drive. */
uint32_t WNetGetUniversalNameW(const wchar16 *localPath, uint32_t infoLevel, void *buffer, uint32_t *bufferSize)
{
    (void)localPath; (void)infoLevel; (void)buffer; (void)bufferSize;
    return 2250;
}
