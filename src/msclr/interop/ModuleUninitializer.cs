/*
 * Runs registered cleanup handlers when the domain unloads or the process exits. One static
 * instance subscribes to both events in its constructor, and handlers are pushed onto the stack
 * under a shared lock.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using Microsoft.VisualC;
	 
namespace msclr.interop
{
	internal class ModuleUninitializer : Stack
	{
		private static object @lock = new object();
		internal static ModuleUninitializer _ModuleUninitializer;
		
		[SecurityCritical]
		static ModuleUninitializer()
		{
			_ModuleUninitializer = new ModuleUninitializer();
		}
		
		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler handler = new EventHandler(this.SingletonDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
		}
		
		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			lock (@lock)
			{
				RuntimeHelpers.PrepareDelegate(handler);
				this.Push(handler);
			}
		}

		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			lock (@lock)
			{
				IEnumerator enumerator = GetEnumerator();
				// Stack enumeration runs the last handler pushed first: if A and then B are added,
				// B runs before A. A handler that throws ends the loop.
				while (enumerator.MoveNext())
				{
					EventHandler func = ((EventHandler)enumerator.Current);
					func(source, arguments);
				}
			}
		}
	}
}
