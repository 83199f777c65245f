#pragma warning disable 1591

using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.MyServices.Internal;
using Microsoft.VisualBasic.Devices;
using System.Web;

namespace My
{
	[GeneratedCode("MyTemplate", "8.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class MyComputer : ServerComputer
	{
		[DebuggerHidden]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MyComputer()
			: base()
		{
		}
	}
}
namespace My
{
	[HideModuleName]
	[GeneratedCode("MyTemplate", "8.0.0.0")]
	[StandardModule]
	internal sealed class MyProject
	{
		[ComVisible(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal sealed class ThreadSafeObjectProvider<T> where T : new()
		{
			private readonly ContextValue<T> m_Context = new ContextValue<T>();
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DebuggerHidden]
			public ThreadSafeObjectProvider()
			{
			}

			internal T GetInstance
			{
				[DebuggerHidden]
				get
				{
					T Result = m_Context.Value;
					if (Result == null)
					{
						Result = new T();
						m_Context.Value = Result;
					}
					return Result;
				}
			}
		}
		private static readonly ThreadSafeObjectProvider<global::My.MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<global::My.MyComputer>();
		
		[HelpKeyword("My.Computer")]
		internal static global::My.MyComputer Computer
		{
			[DebuggerHidden]
			get
			{
				return m_ComputerObjectProvider.GetInstance;
			}
		}
		
		private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser>();
		
		[HelpKeyword("My.User")]
		internal static global::Microsoft.VisualBasic.ApplicationServices.WebUser User
		{
			[DebuggerHidden]
			get
			{
				return m_UserObjectProvider.GetInstance;
			}
		}
		
		[HelpKeyword("My.Request")]
		internal static global::System.Web.HttpRequest Request
		{
			[DebuggerHidden]
			get
			{
				HttpContext httpContext1 = HttpContext.Current;
				if (((HttpContext)httpContext1 != null))
				{ 
					return httpContext1.Request;
				}
				else
				{
					return null;
				}
			}
		}
		
		[HelpKeyword("My.Response")]
		internal static global::System.Web.HttpResponse Response
		{
			[DebuggerHidden]
			get
			{
				HttpContext httpContext1 = HttpContext.Current;
				if (((HttpContext)httpContext1 != null))
				{ 
					return httpContext1.Response;
				}
				else
				{
					return null;
				}
			}
		}
		
		private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog>();
		
		[HelpKeyword("My.Application.Log")]
		internal static Microsoft.VisualBasic.Logging.AspLog Log
		{
			[DebuggerHidden]
			get
			{
				return m_LogObjectProvider.GetInstance;
			}
		}
	}
}

#pragma warning restore 1591
