using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the open password; BTPropertyValidatorOpenPwd checks each value typed.
    /// </summary>
    class PGAuthentication : BTPropertyGrid
    {
        private Authentication authentication;

        public int IdPwdOpen { get; set; }

        public PGAuthentication(string key, Authentication a)
            : base(key)
        {
            this.authentication = a;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGAuthenticationBuilder.Build(this, authentication);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            SetModified();
            base.OnPropertyChanged(e);
        }
    }
}
