/*
 * Declares the managed shapes and entry points for Discord's native rich-presence library. These
 * are three Cdecl callback delegate types, two sequential structs marshalled by reference, and
 * initialize, update and clear imports. Each native entry point is declared twice, once per DLL,
 * with identical signatures, so calling code picks the x64 or x32 set. The handler struct goes in
 * through Initialize, and presence records go in through UpdatePresence.
 */
using System;
using System.Runtime.InteropServices;

namespace Splatnet2_Rich_Presence_CSharp
{
    /// <summary>
    /// Binding to Discord's native rich-presence library. The x64 and x32 members load the file of
    /// the same name that Program.RequiredFiles checks for; callers pick one by process bitness.
    /// </summary>
    class DiscordRPC
    {
        /// <summary>
        /// Cdecl matches the native library; without it the delegate is marshalled with the
        /// platform default, StdCall on 32-bit Windows, which would leave the stack unbalanced
        /// after each callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void ReadyCallback();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DisconnectedCallback(int errorCode, string message);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void ErrorCallback(int errorCode, string message);

        /// <summary>
        /// DiscordEventHandlers: six function pointers in the header's order. The join and
        /// spectate handlers are left unset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EventHandlers
        {
            /// <summary>
            /// Delegate fields are marshalled as function pointers, so the delegate instances must
            /// stay referenced from managed code for as long as the native side may call them, or
            /// the garbage collector may reclaim them.
            /// </summary>
            public ReadyCallback readyCallback;
            public DisconnectedCallback disconnectedCallback;
            public ErrorCallback errorCallback;
            /// <summary>
            /// IntPtr.Zero in these three slots leaves those native handlers null; the field order
            /// must match the header for each pointer to land in its slot.
            /// </summary>
            public IntPtr joinCallback;
            public IntPtr spectateCallback;
            public IntPtr requestCallback;
        }

        /// <summary>
        /// DiscordRichPresence, field for field. The library reads its strings as UTF-8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RichPresence
        {
            /// <summary>
            /// Each LPUTF8Str field is converted to a temporary UTF-8 buffer for the length of the
            /// call and freed afterwards; a null string becomes a null pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string state;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string details;
            /// <summary>
            /// long matches the 64-bit integer fields; an int here would shift every field after
            /// it.
            /// </summary>
            public long startTimestamp;
            public long endTimestamp;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string largeImageKey;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string largeImageText;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string smallImageKey;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string smallImageText;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string partyId;
            /// <summary>
            /// int matches the 32-bit party counts.
            /// </summary>
            public int partySize;
            public int partyMax;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string matchSecret;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string joinSecret;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string spectateSecret;
            /// <summary>
            /// sbyte matches a one-byte field; a bool would be marshalled as four bytes and
            /// misplace the end of the struct.
            /// </summary>
            public sbyte instance;
        }

        /// <summary>
        /// EntryPoint maps the suffixed managed name onto the single export name both DLLs share;
        /// the string parameters use the default ANSI marshalling and bool is passed as a four-byte
        /// value.
        /// </summary>
        [DllImport("discord-rpc-x64.dll", EntryPoint = "Discord_Initialize", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Initializex64(string applicationId, ref EventHandlers handlers, bool autoRegister, string optionalSteamId);

        /// <summary>
        /// ref passes an address; the runtime builds an unmanaged copy with its converted strings
        /// for the duration of the call.
        /// </summary>
        [DllImport("discord-rpc-x64.dll", EntryPoint = "Discord_UpdatePresence", CallingConvention = CallingConvention.Cdecl)]
        public static extern void UpdatePresencex64(ref RichPresence presence);

        [DllImport("discord-rpc-x64.dll", EntryPoint = "Discord_ClearPresence", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ClearPresencex64();

        /// <summary>
        /// The same three entry points bound to the 32-bit build; a DLL loads only in a process
        /// whose bitness matches it.
        /// </summary>
        [DllImport("discord-rpc-x32.dll", EntryPoint = "Discord_Initialize", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Initializex32(string applicationId, ref EventHandlers handlers, bool autoRegister, string optionalSteamId);

        [DllImport("discord-rpc-x32.dll", EntryPoint = "Discord_UpdatePresence", CallingConvention = CallingConvention.Cdecl)]
        public static extern void UpdatePresencex32(ref RichPresence presence);

        [DllImport("discord-rpc-x32.dll", EntryPoint = "Discord_ClearPresence", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ClearPresencex32();
    }
}
