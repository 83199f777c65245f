/*
 * Event arguments carrying one rectangle, fixed by the constructor and exposed read-only through
 * Rect.
 */
using System;
using System.Drawing;

namespace SydeMex.WinForms.Grid
{
    internal class TEventOIActionMakeArgs : EventArgs
    {
    	private Rectangle _Rect;

    	public TEventOIActionMakeArgs(Rectangle ARect)
    		: base()
    	{
    		this._Rect = ARect;
    	}

    	/// <summary>
    	/// Rectangle is a struct, so callers get a copy.
    	/// </summary>
    	public Rectangle Rect
    	{
    		get
    		{
    			return this._Rect;
    		}
    	}
    }
}
