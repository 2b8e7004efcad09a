using calravia.ixnonix.Config;

namespace calravia.ixnonix
{
	namespace EventManager
	{
		/// <summary>
		/// Summary description for DefaultGUIEventHandler.
		/// </summary>
		internal class DefaultGUIEventHandler : IGUIEventHandler
		{
			public static bool EventEnabled (EventType action)
			{
				bool enabled = false;
				if (action == EventType.before_item_added)
				{
					enabled = IXNONIXConfig.EventEnabled ("before-item-added");
				}
				else if (action == EventType.before_item_removed)
				{
					enabled = IXNONIXConfig.EventEnabled ("before-item-removed");
				}
				else if (action == EventType.before_item_moved)
				{
					enabled = IXNONIXConfig.EventEnabled ("before-item-moved");
				}
				else if (action == EventType.after_item_added)
				{
					enabled = IXNONIXConfig.EventEnabled ("after-item-added");
				}
				else if (action == EventType.after_item_removed)
				{
					enabled = IXNONIXConfig.EventEnabled ("after-item-removed");
				}
				else if (action == EventType.after_item_moved)
				{
					enabled = IXNONIXConfig.EventEnabled ("after-item-moved");
				}
				else if (action == EventType.on_property_changed)
				{
					enabled = IXNONIXConfig.EventEnabled ("on-property-changed");
				}
				
				return enabled;
			}

			public EventExitStatus RunEvent (Entity2.Project.Project prj, 
				Entity2.GUI gui, 
				int cid,
				EventType action, 
				out string errMsg)
			{
				errMsg = string.Empty;
				return EventExitStatus.IGNORED;
			}

			public EventExitStatus RunEvent (Entity2.Project.Project prj, 
				Entity2.GUI gui,
				int cid,
				string confTag, 
				string previousValue, 
				string currentValue, 
				EventType action, 
				out string errMsg)
			{
				errMsg = string.Empty;
				return EventExitStatus.IGNORED;
			}

			public EventExitStatus RunEvent ( Entity2.Project.Project prj, 
				Entity2.GUI gui,
				int cid,
				string confTag, 
				string previousValue, 
				Entity2.Project.Property sourceProperty, 
				EventType action, 
				out string errMsg)
			{
				errMsg = string.Empty;
				return EventExitStatus.IGNORED;
			}

			public EventExitStatus RunEvent (Entity2.Project.GUIObjectInst item, 
				out string errMsg)
			{
				errMsg = string.Empty;
				return EventExitStatus.IGNORED;
			}

			public EventExitStatus RunEvent (Entity2.Project.PageInst page, 
				Entity2.Project.ItemInst item, 
				out string errMsg)
			{
				errMsg = string.Empty;
				return EventExitStatus.IGNORED;
			}
		}
	}
}
