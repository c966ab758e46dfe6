/*
 * Runs the stub server and the program as separate dotnet processes and checks the program's exit
 * code and console output. RunAgainstStub writes the data file, takes a free port, starts the
 * stub, polls it until it answers, runs the program against its URL, and in every case kills the
 * stub and deletes the file; the two tests differ only in the password written.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace ApiTestUygulamasi.Tests
{
    /// <summary>
    /// Runs the program against the stand-in server, both started as a user starts them.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// The stub compares prescription dates by day, so ic-1 and ic-2 sit on the first and last
        /// days of the expected range while dis-1 and dis-2 miss it by an hour; baska-1 fails on
        /// facility, and ic-2 is expected despite being deleted. SIFRE is replaced per test.
        /// </summary>
        const string Veri = @"{
  ""Kullanicilar"": [ { ""KullaniciAdi"": ""YOUR_USERNAME"", ""Sifre"": ""SIFRE"", ""TesisKodu"": ""YOUR_FACILITY_CODE"", ""DoktorTc"": ""YOUR_DOCTOR_TC"" } ],
  ""Receteler"": [
    { ""TesisKodu"": ""YOUR_FACILITY_CODE"", ""Id"": ""ic-1"", ""Tarih"": ""2016-12-01T08:00:00"", ""Silindi"": false },
    { ""TesisKodu"": ""YOUR_FACILITY_CODE"", ""Id"": ""ic-2"", ""Tarih"": ""2017-01-01T23:00:00"", ""Silindi"": true, ""SilinmeTarih"": ""2017-01-02T00:00:00"" },
    { ""TesisKodu"": ""YOUR_FACILITY_CODE"", ""Id"": ""dis-1"", ""Tarih"": ""2016-11-30T23:00:00"", ""Silindi"": false },
    { ""TesisKodu"": ""YOUR_FACILITY_CODE"", ""Id"": ""dis-2"", ""Tarih"": ""2017-01-02T00:00:00"", ""Silindi"": false },
    { ""TesisKodu"": ""OTHER_FACILITY"", ""Id"": ""baska-1"", ""Tarih"": ""2016-12-15T08:00:00"", ""Silindi"": false }
  ]
}";

        [Fact]
        public void BothJobs_PrintTokenThenTheFacilitysPrescriptionsOfTheRange()
        {
            var (exitCode, output) = RunAgainstStub("YOUR_PASSWORD");

            Assert.Equal(0, exitCode);
            // Empty entries from line breaks are dropped and Trim strips any carriage return, so
            // index 3 is the line holding the returned list.
            string[] lines = output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
            Assert.False(string.IsNullOrWhiteSpace(lines[0]));
            Assert.Equal("Token başarıyla oluşturuldu.", lines[1].Trim());
            Assert.Equal("Reçete listesi başarıyla alındı.", lines[2].Trim());
            Assert.Contains("\"ic-1\"", lines[3]);
            Assert.Contains("\"ic-2\"", lines[3]);
            Assert.DoesNotContain("dis-", lines[3]);
            Assert.DoesNotContain("baska-", lines[3]);
        }

        [Fact]
        public void RejectedCredentials_EndWithNonZeroExitAndNoSuccessLine()
        {
            var (exitCode, output) = RunAgainstStub("ANOTHER_PASSWORD");

            Assert.NotEqual(0, exitCode);
            // The stub answers 401 for credentials it does not hold, and the program must stop
            // after that first failure.
            Assert.StartsWith("Token oluşturulamadı: 401", output);
            Assert.DoesNotContain("Token başarıyla oluşturuldu.", output);
            Assert.DoesNotContain("Reçete listesi başarıyla alındı.", output);
        }

        static (int, string) RunAgainstStub(string sifre)
        {
            string dataFile = Path.GetTempFileName();
            File.WriteAllText(dataFile, Veri.Replace("SIFRE", sifre));
            // Binding port 0 makes the OS pick a free port, which is read and then released for
            // the stub to take.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            using (Process stub = Start("ReceteServer.dll --urls " + url + " --data \"" + dataFile + "\""))
            {
                try
                {
                    WaitUntilAnswers(url);
                    using (Process program = Start("ApiTestUygulamasi.dll " + url + "/"))
                    {
                        // Closing input makes any console read in the program see end of input
                        // instead of waiting; output is read fully before WaitForExit so a full
                        // pipe cannot stall the child.
                        program.StandardInput.Close();
                        string output = program.StandardOutput.ReadToEnd();
                        program.WaitForExit();
                        return (program.ExitCode, output);
                    }
                }
                finally
                {
                    stub.Kill(true);
                    File.Delete(dataFile);
                }
            }
        }

        static Process Start(string arguments)
        {
            var info = new ProcessStartInfo("dotnet", arguments)
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            return Process.Start(info);
        }

        static void WaitUntilAnswers(string url)
        {
            using (var client = new HttpClient())
            {
                // About 30 seconds of 100 ms retries; any HTTP response, even an error status,
                // counts as ready, while refused connections surface from Wait as
                // AggregateException.
                for (int i = 0; i < 300; i++)
                {
                    try
                    {
                        client.GetAsync(url).Wait();
                        return;
                    }
                    catch (AggregateException)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            throw new TimeoutException("The stand-in did not answer at " + url);
        }
    }
}
