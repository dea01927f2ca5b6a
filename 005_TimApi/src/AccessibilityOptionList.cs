/*
 * Groups accessibility options with an optional mode number that must lie between 0 and 6
 * inclusive, null meaning no mode is set. Every constructor and the property setter enforce that
 * range, throwing ArgumentOutOfRangeException for values such as -1 or 7. The copy constructor
 * builds a new list holding the same AccessibilityOption references, so adding to one list leaves
 * the other unchanged but edits to a shared option show in both.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SOLVEFEN.TimApi
{
    /// <summary> A list of accessibility options combined together with the accessibility mode selection.
    /// </summary>
    public class AccessibilityOptionList
    {
        public List<AccessibilityOption> ListAccessibilityOptions { get; set; } = new List<AccessibilityOption>();
        /// <summary>
        /// Backing field for AccessibilityMode; stays null until a mode is assigned.
        /// </summary>
        private long? _accessibilityMode = null;
        public AccessibilityOptionList()
        {
        }

        /// <summary>
        /// Throws NullReferenceException when the source object is null; a null source list becomes
        /// an empty list.
        /// </summary>
        public AccessibilityOptionList(AccessibilityOptionList accessibilityOptionList)
        {
            if (accessibilityOptionList.AccessibilityMode != null && (accessibilityOptionList.AccessibilityMode < 0L || accessibilityOptionList.AccessibilityMode > 6L))
            {
                throw new ArgumentOutOfRangeException("AccessibilityMode", "AccessibilityMode must be between 0 and 6.");
            }
            AccessibilityMode = accessibilityOptionList.AccessibilityMode;

            if (accessibilityOptionList.ListAccessibilityOptions != null)
            {
                ListAccessibilityOptions = new List<AccessibilityOption>((List<AccessibilityOption>)accessibilityOptionList.ListAccessibilityOptions);
            }
            else
            {
                ListAccessibilityOptions = new List<AccessibilityOption>();
            }
        }

        /// <summary>
        /// Stores the caller's list itself, not a copy, and accepts null for it.
        /// </summary>
        public AccessibilityOptionList(long? accessibilityMode, List<AccessibilityOption> listAccessibilityOptions)
        {
            if (accessibilityMode != null && ((accessibilityMode < 0L) || (accessibilityMode > 6L)))
            {
                throw new ArgumentOutOfRangeException("accessibilityMode", "AccessibilityMode must be between 0 and 6.");
            }
            AccessibilityMode = accessibilityMode;
            ListAccessibilityOptions = listAccessibilityOptions;
        }

        public long? AccessibilityMode
        {
            get
            {
                return _accessibilityMode;
            }
            set
            {
                if (value != null && (value < 0L || value > 6L))
                {
                    throw new ArgumentOutOfRangeException("AccessibilityMode", "AccessibilityMode must be between 0 and 6.");
                }
                _accessibilityMode = value;
            }
        }



        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder("AccessibilityOptionList(");
            // Mode and list are appended only when non-null, so an empty object prints as
            // "AccessibilityOptionList()".
            if (AccessibilityMode != null)
            {
                strBuilder.Append(" accessibilityMode=").Append((long?)AccessibilityMode);
            }
            if (ListAccessibilityOptions != null)
            {
                strBuilder.Append(" AccessibilityOptions=").Append((List<AccessibilityOption>)ListAccessibilityOptions);
            }
            strBuilder.Append(")");
            return strBuilder.ToString();
        }
    }
}
