/*
 * Refreshes the stored signing certificate of SPID identity provider records. Main first collects
 * the ids of records whose ambiente is "T" or "A" and that have a metadata URL. It then opens a
 * second context and loads each record. For each one it downloads the metadata XML and takes the
 * first X509Certificate under a KeyDescriptor with use="signing". When that text differs from the
 * stored value, it replaces the certificate, and every change is saved by one SaveChanges after
 * the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;

namespace SpidVerificaCertificatoIDP
{
    class Program
    {
        /// <summary>
        /// Shared by both methods; GetIdListIDPSpid disposes its instance before Main assigns a new
        /// one, so the id query must run first.
        /// </summary>
        private static db_generale_sviluppoEntities _ctx;

        static void Main(string[] args)
        {

            Console.WriteLine("Avvio verifica certificato degli IDP");

            tab_idpspid item = null;

            List<int> listId = GetIdListIDPSpid();

            if (listId != null && listId.Count() > 0)
            {

                using (_ctx = new db_generale_sviluppoEntities())
                {
                    foreach (var Id in listId)
                    {

                        Console.WriteLine("Recuperata la lista degli IDP Spid!");

                        XmlDocument document = new XmlDocument();

                        // Re-reads the record inside this context so its certificate change is
                        // tracked and written by the later SaveChanges.
                        item = GetCertificate(Id, _ctx);

                        string Content_String_Metadata = String.Empty;

                        try
                        {
                            using (WebClient client = new WebClient())
                            {

                                if (item.EntityId.ToLower() == "https://posteid.poste.it")
                                {
                                }

                                Content_String_Metadata = client.DownloadString(item.url_metadata);
                            }

                            document.LoadXml(Content_String_Metadata);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Errore metadata " + item.EntityId + ": " + ex.Message);
                            continue;
                        }

                        // local-name() matches elements whatever their namespace prefix, and only
                        // the first match is used.
                        XmlNodeList nodes = document.SelectNodes("//*[local-name()='KeyDescriptor'][@use='signing']//*[local-name()='X509Certificate']");

                        // A null stored certificate counts as empty, so any found certificate is
                        // stored; values differing only by surrounding whitespace are left
                        // unchanged.
                        if(nodes.Count > 0 && !(item.certificate ?? string.Empty).Trim().Equals(nodes[0].InnerText.Trim()))
                        {
                            item.certificate = nodes[0].InnerText;
                        }
                    }

                    // Nothing is written until every record has been processed.
                    _ctx.SaveChanges();

                }
            }
            else
            {
                Console.WriteLine("Lista IDP Spid vuota!");
            }

            Console.ReadKey();
        }

        private static tab_idpspid GetCertificate(int p_id, db_generale_sviluppoEntities p_ctx)
        {
            // Yields null when no row has this id.
            tab_idpspid element = p_ctx.tab_idpspid.Where(x => x.id_tab_idpspid == p_id).SingleOrDefault();

            return element;
        }

        private static List<int> GetIdListIDPSpid()
        {
            List<int> Result = new List<int>();
            using (_ctx = new db_generale_sviluppoEntities())
            {
                // Only records with ambiente "T" or "A" and a non-null url_metadata are returned.
                Result = _ctx.tab_idpspid.Where(x => (x.ambiente == "T" || x.ambiente == "A") && x.url_metadata != null).Select(x => x.id_tab_idpspid)
                    .Distinct().ToList();
            }

            return Result;
        }
    }
}
