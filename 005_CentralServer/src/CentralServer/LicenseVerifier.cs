/*
 * Keeps a pool of remaining license counts per model and takes requests out of it. The constructor
 * copies the given per-model counts, adds the channel count under ModelLicenses.None, and copies
 * the model-to-group pairs. AddLicense takes from a model's own count when it has one, and
 * otherwise from the pools of the groups that model maps to, lowering the stored counts as it
 * goes.
 */
using System;
using System.Collections.Generic;
using VMS.Shared;

namespace CentralServer
{
    public class LicenseVerifier
    {
        Dictionary<ModelLicenses, int> m_spec;
        List<Tuple<ModelLicenses, ModelLicenses>> m_groups;

        /// <summary>
        /// Dictionary.Add throws ArgumentException if ModelLicenseCounts already holds a None key.
        /// </summary>
        public LicenseVerifier(int channelCount, Dictionary<ModelLicenses, int> ModelLicenseCounts, List<Tuple<ModelLicenses, ModelLicenses>> GroupLicenses)
        {
            m_spec = new Dictionary<ModelLicenses, int>();
            foreach (var i in ModelLicenseCounts)
                m_spec.Add(i.Key, i.Value);

            m_spec.Add(CentralServer.ModelLicenses.None, channelCount);

            m_groups = new List<Tuple<ModelLicenses, ModelLicenses>>();
            foreach (var i in GroupLicenses)
                m_groups.Add(new Tuple<ModelLicenses, ModelLicenses>(i.Item1, i.Item2));
        }

        /// <summary>
        /// Returns 0 when the full amount was taken, otherwise minus the part left unmet; for
        /// example, an own count of 3 and a request of 5 set the count to 0 and return -2.
        /// </summary>
        public int AddLicense(ModelLicenses id, int requiredCount)
        {
            var remainingLicensesCount = 0;
            if (this.m_spec.TryGetValue(id, out remainingLicensesCount))
            {
                remainingLicensesCount -= requiredCount;
                if (remainingLicensesCount < 0)
                    this.m_spec[id] = 0;
                else
                {
                    this.m_spec[id] = remainingLicensesCount;
                    remainingLicensesCount = 0;
                }
                return remainingLicensesCount;
            }
            // Pairs are tried in list order. With groups G1 = 2 and G2 = 4 and a request of 5, G1
            // drops to 0, G2 drops to 1 and 0 is returned. If no pair matches, the result is minus
            // the whole request.
            foreach (var i in m_groups)
            {
                if (i.Item1 == id)
                {
                    var groupId = i.Item2;
                    if (this.m_spec.TryGetValue(groupId, out remainingLicensesCount))
                    {
                        if (requiredCount <= remainingLicensesCount)
                        {
                            remainingLicensesCount -= requiredCount;
                            requiredCount = 0;
                        }
                        else
                        {
                            requiredCount -= remainingLicensesCount;
                            remainingLicensesCount = 0;
                        }

                        this.m_spec[groupId] = remainingLicensesCount;
                        if (0 == requiredCount)
                            break;
                    }
                }
            }
            return -requiredCount;
        }

        public Dictionary<ModelLicenses, int> ModelLicenses { get => m_spec; set => m_spec = value; }
        public List<Tuple<ModelLicenses, ModelLicenses>> ModelGroupLicenses { get => m_groups; set => m_groups = value; }
    }
}
