/*
 * Collects validation errors and warnings as Property entries and reports whether the project is
 * valid. The getters return the live lists, so entries added or removed through them change the
 * result of ProjectValid.
 */
using System;
using System.Collections.Generic;


namespace calravia.ixnonix.Entity2.Project
{
    public class ProjectValidity
    {
        private List<Property> _errors = new List<Property>();
        private List<Property> _warnings = new List<Property>();

        /// <summary>
        /// Setting ProjectValid to true cannot override errors already recorded, because the getter
        /// also requires the error list to be empty.
        /// </summary>
        private bool _projectValid = true;
        public Boolean ProjectValid
        {
            // Valid only when no errors are recorded and the setter has not marked the
            // project invalid.
            get { return _projectValid && _errors.Count == 0; }
            set { _projectValid = value; }
        }

        public void AddError(Property prp)
        {
            _errors.Add(prp);
        }

        public void AddWarning(Property prp)
        {
            _warnings.Add(prp);
        }

        public List<Property> GetWarnings()
        {
            return _warnings;
        }

        public List<Property> GetErrors()
        {
            return _errors;
        }
    }
}
