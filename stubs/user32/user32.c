/* STAND-IN for the Windows user32 library, for NorroTorGUI.NativeMethods under Mono.
 * RegisterWindowMessage gives the same id for the same name in every process (a hash in the
 * range Windows uses for registered messages); PostMessage reports failure, since no other
 * instance's window can be reached here. */
#include <stdint.h>


int RegisterWindowMessage(const unsigned char *name)
{
    uint32_t hash = 5381;
    while (name && *name)
        hash = hash * 33 + *name++;
    return 0xC000 + (int)(hash % 0x3FFF);
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 0;
}
