/*
 * Defines the events fired before and after an item is added, removed or moved, or when a property
 * changes. It also defines the statuses an event run can end with and the handler contract. Every
 * RunEvent overload returns an EventExitStatus and passes failure text out through errMsg.
 */
using System.Xml.XPath;

using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.Entity2;
using calravia.ixnonix.DataAccessLayer;
using calravia.ixnonix.Utility;
using CalraVia.Core.Exceptions;
using calravia.ixnonix.DataStructure;
using calravia.ixnonix.Config;

namespace calravia.ixnonix.EventManager
{
    public enum EventType{
        before_item_added,
        before_item_removed,
        before_item_moved,
        after_item_added,
        after_item_removed,
        after_item_moved,
        on_property_changed
    };

    public enum EventExitStatus
    {
        OK,
        ERROR,
        DISABLED,
        IGNORED
    }

    /// <summary>
    /// No access modifier, so it is internal to the assembly. Overloads take either a cid and
    /// action, a conf tag with previous and current values, or a concrete item.
    /// </summary>
    interface IGUIEventHandler
    {
        EventExitStatus RunEvent(Project prj, GUI gui, int cid, EventType action, out string errMsg);

        EventExitStatus RunEvent(Project prj, GUI gui, int cid, string confTag, string previousValue, string currentValue, EventType action, out string errMsg);

        EventExitStatus RunEvent(Project prj, GUI gui, int cid, string confTag, string previousValue, Property sourceProperty, EventType action, out string errMsg);

        EventExitStatus RunEvent(GUIObjectInst item, out string errMsg);

        EventExitStatus RunEvent(PageInst page, ItemInst item, out string errMsg);
    }
}
