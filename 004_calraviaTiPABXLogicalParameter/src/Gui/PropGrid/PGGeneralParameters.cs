using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the general-parameters node: its category only.
    /// </summary>
    class PGGeneralParameters : BTPropertyGrid
    {
        private calravia.TiPABX.LogicalParameter.Model.GeneralParameters generalParameters;

        public PGGeneralParameters(string key, calravia.TiPABX.LogicalParameter.Model.GeneralParameters m)
            : base(key)
        {
            this.generalParameters = m;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGGeneralParametersBuilder.Build(this, generalParameters);
        }
    }
}
