using System;
using System.Runtime.CompilerServices;
using System.Web;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Event data for deciding whether one cube member is displayed. Only Allow can be changed; the
    /// other values are read-only.
    /// </summary>
    public class TAllowDisplayMemberArgs : EventArgs
    {
        private ICubeAddress fAddress;
        private TMember fMember;
        private bool FIsTotal;
        /// <summary>
        /// Starts as true, so a member is shown unless some handler sets Allow to false. With
        /// several handlers, the last one to write wins.
        /// </summary>
        private bool fAllow = true;

        /// <summary>
        /// <para>
        /// Returns or sets true if the <see cref="TMember"/> object (which is set by the <see cref="Member"/> property) needs to be displayed.
        /// </para>
        /// <example>The following example demonstrates how to use the <see cref="Allow"/> property to allow or prohibit displaying members of the dimentional hierarchy in the cube.
        /// <code lang="vb.net">    
        /// Protected Sub MyCube_AllowDisplayMember(ByVal Sender As Object, ByVal e As SydeMex.CyriTia.Web.TAllowDisplayMemberArgs)Handles MyCube.AllowDisplayMember
        ///     Dim loopTo As Integer = mCube.Olap.Dimensions("Geography").Attributes.Count - 1
        ///     For i As Integer = 0 To loopTo
        ///         If (e.Member IsNot Nothing) And (e.Member.UniqueName = mCube.Olap.AttrValueString("Geography", mCube.Olap.Dimensions("Geography").Attributes(i).DefaultMemberValue)) And (e.Member.AttributeName = mCube.Olap.Dimensions("Geography").Attributes(i).DefaultMemberName) Then
        ///             e.Allow = False
        ///         End If
        ///     Next
        /// End Sub
        /// </code> 
        /// If you do not need to display/hide any members in the cube, comment out this event handler.
        /// </example>
        /// </summary>
        public bool Allow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fAllow; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                fAllow = value;
            }
        }
        /// <summary>
        /// <para>
        /// Returns the <see cref="SydeMex.CyriTiaCore.ICubeAddress"/> interface which points to the current member (it can be obtained using the <see cref="Member"/> property).
        /// </para>
        /// </summary>
        public ICubeAddress Address
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fAddress; 
            }
        }
        /// <summary>
        /// <para>
        /// Returns the <see cref="SydeMex.CyriTia.Web.TMember"/> object allowed or prohibited to display. True means the member can be displayed, and false - vice versa. If it is true, you can  make it hidden or visible by changing the value of the <see cref="Allow"/> property.
        /// </para>
        /// </summary>
        public TMember Member
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fMember; 
            }
        }
        /// <summary>
        /// <para>
        /// True means that Member is a total, false - a one-member total.
        /// </para>
        /// </summary>
        public bool IsTotal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FIsTotal; 
            }
        }
        /// <summary>
        /// Internal, so only this assembly raises the event with these values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TAllowDisplayMemberArgs(ICubeAddress address, TMember member, bool isTotal)
        {
            // The address is cloned, so changes a handler makes through Address never reach the
            // caller's own address. A null address throws here.
            fAddress = address.Clone();
            // The member is kept as the same reference and not null-checked, so handlers should
            // test Member for null before using it.
            fMember = member;
            FIsTotal = isTotal;
        }
    }
}
