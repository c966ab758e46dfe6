/*
 * Posts a credentials object as JSON to a token endpoint, then sends a GET to a list endpoint with
 * credentials and a date range in the query string. The GET reply is parsed into ReceteListe and
 * printed. Both calls share one HttpClient that asks for JSON replies. Main blocks on each call in
 * turn, so the token step always finishes before the list request starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Web;
using Newtonsoft.Json;



namespace ApiTestUygulamasi
{
    class Program
    {
        static void Main(string[] args)
        {

            using (var client = new HttpClient())
            {

                client.BaseAddress = new Uri("https://renklirecete.saglik.gov.tr/");
                // args[0] must be an absolute URI or the Uri constructor throws; the relative
                // "api/..." paths below resolve against whichever base is set.
                if (args.Length > 0) client.BaseAddress = new Uri(args[0]);
                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Wait rethrows any failure from the async call wrapped in an AggregateException,
                // which ends Main before the list request.
                TokenOlustur(client).Wait();
                ReceteListeGetir(client).Wait();
            }


        }

        static async Task TokenOlustur(HttpClient client)
        {
            

            ReceteToken token = new ReceteToken()
            {
                DoktorTc = "YOUR_DOCTOR_TC",
                TesisKodu = "YOUR_FACILITY_CODE",
                Sifre = "YOUR_PASSWORD",
                KullaniciAdi = "YOUR_USERNAME"
            };

            var res = await client.PostAsJsonAsync<ReceteToken>("api/receteapi/tokenolustur", token);
            
           
            
            IEnumerable<string> tokens;
            // The token comes back in a "Token" response header, not the body; when it is absent
            // the method only prints status and returns, so Main still goes on to the list
            // request.
            if (!res.Headers.TryGetValues("Token", out tokens))
            {
                Console.WriteLine("Token oluşturulamadı: " + (int)res.StatusCode + " " + res.ReasonPhrase);
                return;
            }

            // Only the first header value is printed when several are present.
            Console.WriteLine(tokens.FirstOrDefault());

            Console.WriteLine("Token başarıyla oluşturuldu.");
            
        }
      



        static async Task ReceteListeGetir(HttpClient client)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            values.Add("kullaniciAdi", "YOUR_USERNAME");
            values.Add("sifre", "YOUR_PASSWORD");
            values.Add("tesisKodu", "YOUR_FACILITY_CODE");
            values.Add("baslangic", "01/12/2016");
            values.Add("bitis", "01/01/2017");

            // BuildUrlParametersString returns a string that already starts with "?", so it is
            // joined straight onto the path.
            HttpResponseMessage response = await client.GetAsync("api/receteapi/recetelistegetir" + Utilities.BuildUrlParametersString(values));
            // Throws HttpRequestException on any non-2xx status, which reaches Main through Wait.
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();

            

            ReceteListe result = JsonConvert.DeserializeObject<ReceteListe>(responseBody);

            Console.WriteLine("Reçete listesi başarıyla alındı.");
            Console.WriteLine(responseBody);

            // Keeps the console open until Enter is pressed.
            Console.ReadLine();
        }



    }
}
