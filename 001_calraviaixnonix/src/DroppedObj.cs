/*
 * Carries one drag-and-drop operation: the dragged object, its source and whether it is copied or
 * moved. The destination is filled in when AcceptDraggedObj tests a drop and decides whether it is
 * allowed.
 */
using System;


namespace calravia.ixnonix
{
    class DroppedObj
    {
        object obj;
        DragSource source;
        DragOperation operation;
        string sourceId;
        DragDestination destination;
        string destinationId;

        public object Obj { get { return obj; } }
        public DragSource Source { get { return source; } }
        public DragOperation Operation { get { return operation; } }
        public string SourceId { get { return sourceId; } }
        public DragDestination Destination { get { return destination; } set { this.destination = value; } }
        public string DestinationId { get { return destinationId; } set { this.destinationId = value; } }

        /// <summary>
        /// The destination starts as Unidentified with an empty id until AcceptDraggedObj is
        /// called.
        /// </summary>
        public DroppedObj(string sourceId, DragSource source, object obj, DragOperation operation)
        {
            this.obj = obj;
            this.sourceId = sourceId;
            this.source = source;
            this.destinationId = "";
            this.destination = DragDestination.Unidentified;
            this.operation = operation;
        }

        /// <summary>
        /// Records the destination first, so it stays set even when the drop is refused. It refuses
        /// a drop onto the source's own id, a null object, an unidentified source or destination,
        /// an ItemsList drag that is not a copy, or a PanelRectangle drag that is not a move. What
        /// remains must match one of the three listed pairs: a PanelRectangle move to Garbage with
        /// a different id returns true, while an ItemsList copy to Garbage returns false.
        /// </summary>
        public bool AcceptDraggedObj(DragDestination dest, string destId)
        {
            this.destination = dest;
            this.destinationId = destId;

            if (this.sourceId.Equals(destId))
                return false;


            if (obj == null)
                return false;

            if (source == DragSource.Unidentified || destination == DragDestination.Unidentified)
                return false;

            if ((source == DragSource.ItemsList) && (operation != DragOperation.Copy))
                return false;
            if (source == DragSource.PanelRectangle && (operation != DragOperation.Move))
                return false;

            // The only accepted combinations are:
            // 1) Toolbox_copy_item -> Panel
            // 2) Panel_move_item -> Panel
            // 3) Panel_move_item -> Garbage
            if ((source != DragSource.ItemsList || dest != DragDestination.PanelRectangle)
                && (source != DragSource.PanelRectangle || dest != DragDestination.PanelRectangle) 
                && (source != DragSource.PanelRectangle || dest != DragDestination.Garbage))
            {
                return false;
            }
            return true;
        }
    }
}
