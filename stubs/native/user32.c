/* Stand-in for Windows user32's display-mode and keyboard-hook calls (Program.ResetResolution,
   KeyboardHookLib); built as libuser32.so beside the exe. Accepts the calls and does nothing else. */
#include <stdint.h>

int ChangeDisplaySettings(void *devMode, int flags) { return 0; }

intptr_t SetWindowsHookEx(int idHook, void *proc, intptr_t hInstance, int threadId) { return 1; }

int UnhookWindowsHookEx(intptr_t hook) { return 1; }

intptr_t CallNextHookEx(intptr_t hook, int nCode, intptr_t wParam, intptr_t lParam) { return 0; }
