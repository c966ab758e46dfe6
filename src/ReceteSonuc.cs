/*
 * Plain holder for a result's number, code and description text.
 */
namespace ApiTestUygulamasi
{
    public class ReceteSonuc
    {
        public string ReceteNo { get; set; }
        public string SonucKodu { get; set; }
        public string SonucAciklama { get; set; }

    }
}
