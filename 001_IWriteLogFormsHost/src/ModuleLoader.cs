using System;
using System.Collections.Generic;

/// <summary>
/// The load path of the library's native half: when the runtime loads this module, Load runs
/// Module1.LoadCppModule with a handle slot that names the phase in progress, and the unload
/// handlers registered along the way run when the application domain unloads or the process exits,
/// the last registered first.
/// </summary>
internal class ModuleLoader
{
    internal enum Progress
    {
        None,
        Started,
        Completed
    }

    /// <summary>
    /// One 4-byte word: the GCHandle of the message naming the load phase in progress.
    /// </summary>
    internal struct LanguageSupport
    {
        internal int handle;
    }

    internal class ThisModule
    {
    }

    internal class ModuleLoadException : Exception
    {
        internal ModuleLoadException(string message) : base(message)
        {
        }

        internal ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A failure raised while undoing a failed load: the first failure is the inner exception and
    /// the later one is NestedException.
    /// </summary>
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        internal Exception NestedException { get; }

        internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }
    }

    internal sealed class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        private readonly Stack<EventHandler> handlers = new Stack<EventHandler>();

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.DomainUnload += Unload;
            AppDomain.CurrentDomain.ProcessExit += Unload;
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (handlers)
            {
                handlers.Push(handler);
            }
        }

        private void Unload(object sender, EventArgs e)
        {
            lock (handlers)
            {
                while (handlers.Count > 0)
                {
                    handlers.Pop()(sender, e);
                }
            }
        }
    }

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static unsafe void Load()
    {
        LanguageSupport languageSupport;
        Module1.AllocateHandleSlot(&languageSupport);
        try
        {
            Module1.LoadCppModule(&languageSupport);
        }
        finally
        {
            Module1.FreeHandleSlot(&languageSupport);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Marks the method the runtime calls when it loads the module; the framework this library
    /// targets does not declare it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
