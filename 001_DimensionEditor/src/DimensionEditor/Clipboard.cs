/*
 * Holds the state of a cut or copy between a member list and a hierarchy tree. Cut and Copy record
 * the operation, where it came from, and either the members or the tree nodes, clearing the other.
 * canPaste checks a destination against that state before a paste. Pasted is called afterwards so
 * that a cut can be pasted only once, while a copy stays available. InRange tells whether a list
 * item's member is among the held members.
 */
using System;
using System.Collections.Generic;
using DevComponents.AdvTree;
using LorlaTra.Models;
using System.Windows.Forms;

namespace DimensionEditor
{
    class Clipboard
    {
        public enum Location { NONE, MEMBERLIST, HIERARCHY }
        public enum Operation { NONE, CUT, COPY }
        
        public Operation Action { get; set; }        
        public Location Source { get; set; }
        
        public List<Member> Items { get; set; }

        public Node[] Nodes { get; set; }

        /// <summary>
        /// Action is not set here, so it keeps its default, Operation.NONE, the first enum value.
        /// </summary>
        public Clipboard()
        {
            Source = Location.NONE;
            Items = null;
            Nodes = null;
        }

        public void Cut(List<Member> items)
        {
            Action = Operation.CUT;
            Source = Location.MEMBERLIST;
            Items = items;
            Nodes = null;
        }

        public void Cut(Node[] nodes)
        {
            Action = Operation.CUT;
            Source = Location.HIERARCHY;
            Items = null;
            Nodes = nodes;
        }

        public void Copy(List<Member> items)
        {
            Action = Operation.COPY;
            Source = Location.MEMBERLIST;
            Items = items;
            Nodes = null;
        }

        public void Copy(Node[] nodes)
        {
            Action = Operation.COPY;
            Source = Location.HIERARCHY;
            Items = null;
            Nodes = nodes;
        }

        /// <summary>
        /// Returns true with an empty message when the paste is allowed, otherwise false with a
        /// reason for the user. Checks run in order, so an empty clipboard is reported before any
        /// location rule; for example, a copy from the hierarchy to the member list fails on the
        /// third check.
        /// </summary>
        public bool canPaste(Location destination, out string errorMsg)
        {
            errorMsg = "";

            if (Source == Location.NONE)
            {
                errorMsg = "There is nothing to paste.  You can copy/cut members from the member list or hierarchy and paste them into either.";
                return false;
            }

            if (Action == Operation.COPY && Source == Location.MEMBERLIST && destination == Location.MEMBERLIST)
            {
                errorMsg = "You cannot copy and paste members within the member list.  This will create duplicate members.";
                return false;
            }

            if (Source == Location.HIERARCHY && destination == Location.MEMBERLIST)
            {
                errorMsg = "You cannot paste into the member list from the hierarchy.  If you want to re-order members in the member list then cut them from the list and paste into another location within the list.";
                return false;
            }

            if (Action == Operation.CUT && Source == Location.MEMBERLIST && destination == Location.HIERARCHY)
            {
                errorMsg = "You cannot cut members from the member list and paste into the hierarchy.  Cutting from the member list removes the members from the dimension. The Cut feature on the member list is proved as a way to move members within the list.";
                return false;
            }

            return true;
        }

        public bool InRange(ListViewItem item)
        {            
            bool ret = false;
            // Only a Tag whose exact type is Member counts, so an instance of a subclass fails
            // this check.
            if (item.Tag != null && item.Tag.GetType() == typeof(Member))
            { 
                Member mbr = (Member)item.Tag;
                // Items is null after a hierarchy cut or copy, so every item then gives false.
                if (Items != null)
                {
                    foreach (Member m in Items)
                    {
                        if (mbr == m)
                        { 
                            ret = true;
                            break;
                        }
                    }
                }
            } 
            return ret;
        }

        public void Pasted(Location destination)
        {
            // A copy is left in place so it can be pasted again; destination is not used.
            if (Action == Operation.CUT)
            {
                // Only allow paste after cut once.
                Action = Operation.NONE;
                Source = Location.NONE;
                Items = null;
                Nodes = null;
            }
        }
    }
}
