/*
 * Types that Json.NET maps to and from JSON. ReceteListe wraps the ReceteObject rows that Program
 * reads. ReceteBilgi nests lists of Ilac and MajistralIlac, and MajistralIlac holds MajistralMadde
 * entries. The enums start with Dummy at 0, so a missing value never reads as a real member.
 */
using System;
using System.Collections.Generic;

using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;

namespace ApiTestUygulamasi
{
    public class ReceteListe
    {
        /// <summary>
        /// Initialized so that a reply without a receteListe field leaves an empty list, not null.
        /// </summary>
        public List<ReceteObject> receteListe = new List<ReceteObject>();
    }

    /// <summary>
    /// Its five properties match the five query keys that ReceteListeGetir sends.
    /// </summary>
    public class ReceteListeParam
    {
        public string kullaniciAdi { get; set; }
        public string sifre { get; set; }
        public string tesisKodu { get; set; }
        public string baslangic { get; set; }
        public string bitis { get; set; }
    }

    /// <summary>
    /// Public fields bind in Json.NET the same way properties do.
    /// </summary>
    public class ReceteObject
    {
        public string Id;
        public string Kod;
        public string MedulaKod;
        /// <summary>
        /// A null Tarih in the JSON fails deserialization because the field is non-nullable.
        /// </summary>
        public DateTime Tarih;
        public string DoktorTc;
        public string HastaTc;
        public string ReceteXml;
        public bool Silindi;
        /// <summary>
        /// Nullable, so a JSON null or a missing value is accepted.
        /// </summary>
        public DateTime? SilinmeTarih;
    }

    public class ReceteBilgi
    {
        public string Id { get; set; }
        public string No { get; set; }
        public DateTime Tarih { get; set; }
        public string HastaTcKimlikNo { get; set; }
        public string DoktorTcKimlikNo { get; set; }
        public string TesisNo { get; set; }
        public string ProvizyonNo { get; set; }
        public List<string> TaniKodlari { get; set; }
        public ReceteTuru ReceteTuru { get; set; }
        public List<Ilac> Ilaclar { get; set; }
        public List<MajistralIlac> MajistralIlaclar { get; set; }
    }

    public class Ilac
    {
        public string GTIN { get; set; }

        public int Doz1 { get; set; }
        public int Doz2 { get; set; }

        public int Periyod { get; set; }
        public PeriyodTuru PeriyodTuru { get; set; }

        public KullanimTuru Kullanim { get; set; }

        public int Kutu { get; set; }

        public string Aciklama { get; set; }
    }

    public class MajistralIlac
    {
        public List<MajistralMadde> MajistralMaddeler { get; set; }
        public FarmasotikFormTuru FarmasotikForm { get; set; }
        public int TedaviSuresi { get; set; }
        public int Doz1 { get; set; }
        public int Doz2 { get; set; }

    }

    public class MajistralMadde
    {
        public string Adi { get; set; }
        /// <summary>
        /// Decimal keeps fractional amounts such as 0.1 exact.
        /// </summary>
        public decimal DozMiktari { get; set; }
        public BirimTuru BirimTuru { get; set; }
    }

    public enum ReceteTuru
    {
        /// <summary>
        /// Without a StringEnumConverter, Json.NET writes enums as numbers, so here Ayaktan is 1,
        /// Yatan 2 and Raporlu 3.
        /// </summary>
        Dummy,
        Ayaktan,
        Yatan,
        Raporlu
    }

    public enum PeriyodTuru
    {
        Dummy,
        Gun,
        Hafta,
        Ay,
        Yil
    }

    public enum KullanimTuru
    {
        Dummy,
        Agizdan,
        CiltUzerine,
        SolunumYolu,
        AgizIci,
        BurunIci,
        DilAlti,
        DıisKulakYolu,
        Kolon,
        IntraMuskuler,
        GozUzerine,
        Rektal,
        IntraVajinal,
        IntraDermal,
        Subkutan,
        IntraVenoz,
        KalpIci,
        Inhalasyon,
        TransDermal,
        /// <summary>
        /// Members before this run from Agizdan = 1 to TransDermal = 18; this one is pinned to 99,
        /// so adding members will not shift it.
        /// </summary>
        Belirtilmemis = 99
    }

    public enum FarmasotikFormTuru
    {
        Dummy,
        Kase,
        Sase
    }

    public enum BirimTuru
    {
        Dummy,
        Miligram,
        Gram,
    }

   

 
}
