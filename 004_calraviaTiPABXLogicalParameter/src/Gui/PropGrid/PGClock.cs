using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the clock: time zone, master mode and the (hidden) master frequency.
    /// </summary>
    class PGClock : BTPropertyGrid
    {
        private Clock clock;

        public int IdTimeZone { get; set; }

        public int IdMaster { get; set; }

        public int IdFrequence { get; set; }

        public PGClock(string key, Clock c)
            : base(key)
        {
            this.clock = c;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGClockBuilder.Build(this, clock);
        }

        /// <summary>
        /// The frequency is enabled only while the clock is master, as the builder sets it.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (e.PropertyEnum.Property.Id == IdMaster)
            {
                EnableProperty(FindProperty(IdFrequence), clock.Master > 0);
            }
            SetModified();
            base.OnPropertyChanged(e);
        }
    }
}
