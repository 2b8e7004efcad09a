/*
 * Filters a list of RubricaItem entries by validity, group, type and text, returning a new list in
 * input order. Each criterion is optional, and an item is kept only if every active one matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Service
{
    class RubricaFilter
    {
        public static List<RubricaItem> Select(List<RubricaItem> items, int valid, int group, int type, string nome, string numero, string email)
        {
            List<RubricaItem> selectedSource = new List<RubricaItem>();
            foreach (RubricaItem item in items)
            {
                bool add = true;

                if (valid >= 0)
                {
                    // A valid of 0 keeps only invalid items and 1 keeps only valid ones; any other
                    // non-negative value, such as 2, keeps both.
                    if (valid == 0 && item.IsValid == true || valid == 1 && item.IsValid == false)
                    {
                        add = false;
                    }
                }
                // The group value is compared against UID; zero or negative disables this check.
                if (group > 0 && item.UID != group)
                {
                    add = false;
                }
                if (type >= 0 && item.Type != type)
                {
                    add = false;
                }
                // A blank or whitespace-only filter is skipped, but the untrimmed text is searched
                // case-insensitively, so " ab" must match with its leading space.
                if (!nome.Trim().Equals("") && !item.Nome.ToLower().Contains(nome.ToLower()))
                {
                    add = false;
                }
                if (!numero.Trim().Equals("") && !item.Numero.ToLower().Contains(numero.ToLower()))
                {
                    add = false;
                }
                if (!email.Trim().Equals("") && !item.EMail.ToLower().Contains(email.ToLower()))
                {
                    add = false;
                }

                if (add)
                {
                    selectedSource.Add(item);
                }
            }
            return selectedSource;
        }
    }
}
