/*
 * Answers a client callback asking for the members under a hierarchy or a parent member, and fills
 * memberCallbackData for the reply. The pipe-separated argument carries the hierarchy name, the
 * parent member's unique name, an index range, a record-list flag and a filter. Unfiltered
 * requests load one page of members through the cube. Filtered or record-list requests load the
 * matches and send back the members whose names are not in the returned list. An uninitialized
 * hierarchy is set up first, and ApplyChanges runs afterwards if that happened or if the cube
 * reports a change.
 */
using System;
using System.Collections.Generic;
using SydeMex.CyriTia.Common;
using System.Linq;
using System.Linq.Expressions;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SydeMex.CyriTia.Web
{
    public abstract partial class TOLAPGridGeneric : TCustomOLAPGrid
    {
        #region callbacks

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void HandleMembersCallback(string eventArgument)
        {
            callbackData = CallbackData.MembersList;

            // Parts 4 and 5 are always read, so an argument with fewer than six parts throws.
            string[] callbackParams = eventArgument.Split('|');
            THierarchy hierarchy = Dimensions.FindHierarchy(callbackParams[0]);

            memberCallbackData = new MembersCallbackData();
            bool isStateChanged = false;

            // An uninitialized hierarchy is set up here, and its levels are added to the reply.
            if (hierarchy.State == THierarchyState.hsNone)
            {
                isStateChanged = true;
                hierarchy.DefaultInit();
                memberCallbackData.levels = hierarchy.Levels.Select(_ => new ClientLevel(_))
                    .ToArray();
            }

            TMembers members;
            TMember parentMember = null;
            if (!string.IsNullOrEmpty(callbackParams[1]))
            {
                parentMember = hierarchy.FindMemberByUniqueName(callbackParams[1]);
            }

            // With no parent named, or none found, the request is for the first level's members.
            if (parentMember == null)
            {
                members = hierarchy.Levels[0].Members;
            }
            else
            {
                // Falls back to the next level's children when the parent has no direct children
                // loaded.
                members = parentMember.Children.Count == 0 ?
                                    parentMember.NextLevelChildren :
                                    parentMember.Children;
            }

            bool fInTree = members.Any(item => item.InTree);

            List<string> treeList = new List<string>();

            // If any member is already in the tree, the range is ignored and -1 is passed.
            // Otherwise to becomes a count: with bounds 10 and 29, from is 10 and to is 20.
            int from = fInTree ? -1 : Convert.ToInt32(callbackParams[2]);
            int to = fInTree ?
                -1 :
                Convert.ToInt32(callbackParams[3]) - from + 1;

            bool isRecordList = bool.Parse(callbackParams[4]);
            string filter = callbackParams[5];
            bool actual;

            if (!isRecordList && string.IsNullOrEmpty(filter))
            {
                Cube.RetrieveMembersPartial(this, parentMember ?? (object)hierarchy.Levels[0], from, to, treeList, out actual);
                memberCallbackData.from = from;

                if (hierarchy.Origin == Common.THierarchyOrigin.hoParentChild)
                {
                    Cube.CheckAreLeaves(members.ToList());

                    memberCallbackData.members = members.Select(_ => new ClientMember(_))
                        .ToArray();

                    memberCallbackData.count = members.Count;
                }
                else
                {
                    // treeList holds the unique names that RetrieveMembersPartial added.
                    var selectedMembers = treeList.Select(_ => hierarchy.GetMember(_));

                    Cube.CheckAreLeaves(selectedMembers.ToList());

                    memberCallbackData.members = selectedMembers.Select(_ => new ClientMember(_))
                        .ToArray();

                    // For a parent, the count is the cube's member count plus the parentless
                    // members of the parent's level. For the first level, -1 is sent.
                    memberCallbackData.count =
                        parentMember != null ?
                            Cube.RetrieveMembersCount(this, parentMember) +
                            parentMember.Level.FUniqueNamesArray.Values.Count(_ => _.Parent == null) :
                            -1;
                }
            }
            else
            {
                Cube.RetrieveMembersFiltered(this, hierarchy, filter, treeList, out actual, false,
                                                isRecordList);
                memberCallbackData.from = 0;

                string[] unSubmittedMembers = treeList.ToArray();
                Array.Sort(unSubmittedMembers);

                memberCallbackData.members =
                    members.Select(_ => _.UniqueName).Where(_ => !unSubmittedMembers.Contains(_))
                        .Select(_ => new ClientMember(_))
                        .ToArray();

                memberCallbackData.count = memberCallbackData.members.Length;
            }

            // actual comes from whichever retrieve call ran.
            if (actual || isStateChanged) ApplyChanges();
        }

        #endregion
    }
}
