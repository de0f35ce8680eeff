using System;
using System.Runtime.InteropServices;

namespace ExamSystem.Helper
{
    /// <summary>
    /// 全局低级键盘钩子（WH_KEYBOARD_LL）
    /// </summary>
    public class KeyboardHookLib
    {
        private const int WH_KEYBOARD_LL = 13;

        /// <summary>
        /// 键盘消息（KBDLLHOOKSTRUCT）
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct HookStruct
        {
            public int vkCode;
            public int scanCode;
            public int flags;
            public int time;
            public IntPtr dwExtraInfo;
        }

        /// <summary>
        /// 按键处理：handle 为 true 时拦截该键
        /// </summary>
        public delegate void ProcessKeyHandle(HookStruct hookStruct, out bool handle);

        private delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr idHook);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr idHook, int nCode, IntPtr wParam, IntPtr lParam);

        private IntPtr _hookHandle = IntPtr.Zero;
        // 保持引用，防止回调委托被回收
        private HookProc _hookProc;
        private ProcessKeyHandle _clientMethod;

        /// <summary>
        /// 安装钩子
        /// </summary>
        public void InstallHook(ProcessKeyHandle clientMethod)
        {
            _clientMethod = clientMethod;
            if (_hookHandle != IntPtr.Zero)
                return;
            _hookProc = KeyboardHookProc;
            _hookHandle = SetWindowsHookEx(WH_KEYBOARD_LL, _hookProc, Marshal.GetHINSTANCE(typeof(KeyboardHookLib).Module), 0);
        }

        /// <summary>
        /// 卸载钩子
        /// </summary>
        public void UninstallHook()
        {
            if (_hookHandle != IntPtr.Zero)
            {
                UnhookWindowsHookEx(_hookHandle);
                _hookHandle = IntPtr.Zero;
            }
        }

        private IntPtr KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode >= 0 && _clientMethod != null)
            {
                HookStruct hookStruct = (HookStruct)Marshal.PtrToStructure(lParam, typeof(HookStruct));
                bool handle;
                _clientMethod(hookStruct, out handle);
                if (handle)
                    return (IntPtr)1;
            }
            return CallNextHookEx(_hookHandle, nCode, wParam, lParam);
        }
    }
}
