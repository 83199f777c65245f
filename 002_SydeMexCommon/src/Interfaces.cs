using System;
using System.Drawing;
using SydeMex.WinForms.Docking;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.Common
{

	public interface IAssignable
	{
		/// <summary>
		/// The parameter is Object, so each implementer must check the runtime type itself.
		/// </summary>
		void Assign(Object o);
	}

	/// <summary>
	/// Represents any object that provides functionality for descriptions of the object itself and it's
	/// properties.
	/// </summary>
	public interface IDescriptionable
	{
		/// <summary>
		/// Name which is displayed in the UI.
		/// </summary>
		string DisplayName { get; }

		/// <summary>
		/// Info about the object.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Unique object name.
		/// </summary>
		string UniqueName { get; }
	}

	/// <summary>
	/// Represents any object that can draw itself.
	/// Gives the result as an Image object.
	/// </summary>
	internal interface IImagable
	{
		Image Image { get; }
	}

	internal interface IDockPanel
	{
		/// <summary>
		/// Both events share DockContentEventArgs, so one handler signature can serve hiding and
		/// removal.
		/// </summary>
		event EventHandler<DockContentEventArgs> ContentHide;
		event EventHandler<DockContentEventArgs> ContentRemoved;
	}

	internal interface IEventCleaner
	{
		/// <summary>
		/// Settable, so the routine that removes handlers is supplied from outside.
		/// </summary>
		Action<Object> EventHandlerRemover { get; set; }
	}

	internal interface IIsDisposable : IDisposable
	{
		/// <summary>
		/// Adds a readable disposal flag, so callers can check state before use.
		/// </summary>
		bool IsDisposed { get; }
	}

	internal interface IDrawAvaliable
	{
		IDrawData DrawData { get; }
	}
}
