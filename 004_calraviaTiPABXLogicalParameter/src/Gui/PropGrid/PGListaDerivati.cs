using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of all the extensions of a scenario, one sub-category each. Index i of the id lists
    /// belongs to the same extension as IdList[i].
    /// </summary>
    class PGListaDerivati : BTPropertyGrid
    {
        private List<Derivato> derivati;

        internal List<IdPropDerivato> IdList { get; set; }

        public List<int> IdCitoEnaList { get; set; }

        public List<int> IdCitoServList { get; set; }

        public List<int> IdGenCallList { get; set; }

        public List<int> IdCitoGenCallList { get; set; }

        public PGListaDerivati(string key, List<Derivato> listDer)
            : base(key)
        {
            this.derivati = listDer;
            IdList = new List<IdPropDerivato>();
            IdCitoEnaList = new List<int>();
            IdCitoServList = new List<int>();
            IdGenCallList = new List<int>();
            IdCitoGenCallList = new List<int>();
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGDerivatoBuilder.Build(this, derivati);
            foreach (IdPropDerivato item in IdList)
            {
                IdCitoEnaList.Add(item.idCitoEnable);
                IdCitoServList.Add(item.idCitoServiceEnable);
                IdGenCallList.Add(item.idGenericCall);
                IdCitoGenCallList.Add(item.idCitoGenericCall);
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            SetModified();
            base.OnPropertyChanged(e);
        }

        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            if (PGDerivato.EditLineeUrbane(e))
                SetModified();
            base.OnPropertyButtonClicked(e);
        }
    }
}
