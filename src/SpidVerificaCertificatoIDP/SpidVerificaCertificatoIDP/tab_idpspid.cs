/*
 * Entity for one SPID identity provider row. Program uses ambiente, url_metadata, EntityId and
 * certificate, and writes back only certificate.
 */
namespace SpidVerificaCertificatoIDP
{
    using System;
    
    public class tab_idpspid
    {
        public int id_tab_idpspid { get; set; }
        public string EntityId { get; set; }
        public string OrganizationName { get; set; }
        public string OrganizationDisplayName { get; set; }
        public string OrganizationUrl { get; set; }
        public string SingleSignOnServiceUrl { get; set; }
        public string SingleLogoutServiceUrl { get; set; }
        public string SubjectNameIdRemoveText { get; set; }
        public string DateTimeFormat { get; set; }
        public Nullable<double> NowDelta { get; set; }
        public string logo { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Program processes only rows whose value is "T" or "A".
        /// </summary>
        public string ambiente { get; set; }
        public string flag_on_off { get; set; }
        public Nullable<System.DateTime> data_stato { get; set; }
        /// <summary>
        /// Replaced with the untrimmed X509Certificate text from the provider's metadata whenever
        /// the trimmed texts differ.
        /// </summary>
        public string certificate { get; set; }
        public string url_metadata { get; set; }
    }
}
