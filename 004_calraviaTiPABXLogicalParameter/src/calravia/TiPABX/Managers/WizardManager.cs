namespace calravia.TiPABX.Managers
{
    /// <summary>
    /// Raised by AppController after each navigation. goToIXNONIXLastPage is true when the IXNONIX
    /// step is entered backwards, from the final step.
    /// </summary>
    delegate void StepChangedEventHandler(WizardManager.WizardStep currentStep, bool goToIXNONIXLastPage);

    /// <summary>
    /// Holds the current wizard step and computes the step each navigation target leads to.
    /// </summary>
    class WizardManager
    {
        /// <summary>
        /// Values are the positions of the MainForm tab pages.
        /// </summary>
        public enum WizardStep
        {
            StartMenu = 0,
            IXNONIX = 1,
            FinalStep = 2,
            LPScenari = 3,
            PhysicalConfig = 4
        }

        public enum NavigationTarget
        {
            Menu,
            Back,
            Forward,
            Home,
            LogicalParameters,
            PhysicalConfig
        }

        private WizardStep _currentStep = WizardStep.StartMenu;

        public WizardManager()
        {
        }

        public WizardStep GetCurrentStep()
        {
            return _currentStep;
        }

        /// <summary>
        /// Moves to the step the target leads to from the current step and returns it. Forward
        /// goes start menu, IXNONIX, final step; the logical-parameter and physical-configuration
        /// pages are reached from the final step and go back to it.
        /// </summary>
        public WizardStep Move(NavigationTarget target)
        {
            switch (target)
            {
                case NavigationTarget.Menu:
                    _currentStep = WizardStep.StartMenu;
                    break;
                case NavigationTarget.Home:
                    _currentStep = WizardStep.IXNONIX;
                    break;
                case NavigationTarget.LogicalParameters:
                    _currentStep = WizardStep.LPScenari;
                    break;
                case NavigationTarget.PhysicalConfig:
                    _currentStep = WizardStep.PhysicalConfig;
                    break;
                case NavigationTarget.Forward:
                    if (_currentStep == WizardStep.StartMenu)
                        _currentStep = WizardStep.IXNONIX;
                    else if (_currentStep == WizardStep.IXNONIX)
                        _currentStep = WizardStep.FinalStep;
                    break;
                case NavigationTarget.Back:
                    if (_currentStep == WizardStep.IXNONIX)
                        _currentStep = WizardStep.StartMenu;
                    else if (_currentStep != WizardStep.StartMenu)
                        _currentStep = (_currentStep == WizardStep.FinalStep) ? WizardStep.IXNONIX : WizardStep.FinalStep;
                    break;
            }
            return _currentStep;
        }
    }
}
