/*
 * Stand-in for Windows' user32.dll under Mono on Linux (built by `make` into bin/libuser32.so,
 * where Mono finds it beside the exe). Only the functions that ElvoVo and ElvoVoUpdater import.
 * RegisterWindowMessage gives one id per name, in Windows' range 0xC000..0xFFFF; the others
 * report success and deliver nothing: no window message crosses processes here.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

static char *names[0x4000];
static int count = 0;

int RegisterWindowMessage(const char *name)
{
    int i;
    for (i = 0; i < count; i++)
        if (strcmp(names[i], name) == 0) return 0xC000 + i;
    if (count == 0x4000) return 0;
    names[count] = strdup(name);
    return 0xC000 + count++;
}

int SendNotifyMessage(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam) { return 1; }
int PostMessage(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam) { return 1; }
int RegisterHotKey(intptr_t hwnd, int id, int modifiers, int key) { return 1; }
int UnregisterHotKey(intptr_t hwnd, int id) { return 1; }
