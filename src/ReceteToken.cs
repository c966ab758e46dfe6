/*
 * Credentials object that Program serializes as the JSON body of the token request.
 */
namespace ApiTestUygulamasi
{
    public class ReceteToken
    {
        public string KullaniciAdi { get; set; }
        public string Sifre { get; set; }
        public string TesisKodu { get; set; }
        public string DoktorTc { get; set; }
    }
}
