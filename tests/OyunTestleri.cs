using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Plays both rounds through the example. The engine's stand-in is static, so the tests stay in
// one class, which xunit runs one test at a time.
public class OyunTestleri
{
    /// <summary>
    /// One writer collects all output since the last scene start, so a call with a null scene
    /// returns the earlier output too.
    /// </summary>
    static StringWriter cikti;

    // Starts as the example's Main does; a null scene goes on with the round already laid.
    static string Oyna(string sahne, int rekor, params string[] hamleler)
    {
        if (sahne != null)
        {
            Console.SetOut(cikti = new StringWriter());
            Ornek.Kur(sahne);
            // The records are set after Kur, because its Reset clears the prefs.
            PlayerPrefs.SetInt("biber1rekor", rekor);
            PlayerPrefs.SetInt("bardakrekor", rekor);
            Ornek.Hamle("wait 0");
        }
        foreach (var h in hamleler)
        {
            Ornek.Hamle(h);
        }
        return cikti.ToString();
    }

    static string[] Durum(string c) => c.Split('\n').Where(l => l.Contains(" | ")).ToArray();

    static string Sira(string durum, string y) => Regex.Match(durum, " " + y + ":(\\S+)").Groups[1].Value;

    [Fact]
    public void BiberSiralariKameradanIkiBucukAralikla()
    {
        // Four rows sit 2.4 apart, starting 1.4 below the camera, and each holds one pepper.
        Assert.Matches(@"\| -1\.4:o*Bo* 1\.0:o*Bo* 3\.4:o*Bo* 5\.8:o*Bo* \|", Durum(Oyna("pepper", 0))[0]);
    }

    [Fact]
    public void BiberSayimIlkBasistaBaslarAltmisSaniyedeBiter()
    {
        // d[1], after 5 s without a tap, still shows 60sn. d[4] comes 61 s after the tap.
        var d = Durum(Oyna("pepper", 0, "wait 5", "tap pepper", "wait 3", "wait 58"));
        Assert.Contains("| 60sn |", d[1]);
        Assert.Contains("| 56sn |", d[3]);
        Assert.EndsWith("[bitirpanel] Toplamda 1 Tane Aci Yediniz.Tebrikler", d[4]);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void BeyazTasPembeOlurBirakilincaTuruBirKezBitirir(bool girdi)
    {
        Oyna("pepper", 0, girdi ? "signin" : "wait 0", "tap pepper");
        var beyazlar = UnityEngine.Object.FindObjectsOfType<Beyaz_sc>();
        // The white tiles are taken before the continuing call, so the pink check also covers
        // tiles removed later.
        var c = Oyna(null, 0, "tap white", "tap white");
        Assert.Single(beyazlar, b => b.GetComponent<Renderer>().material?.name == "pembe");
        Assert.Single(Regex.Matches(c, "BEYAZBASILDI"));
        Assert.EndsWith("|  | [bitirpanel] Toplamda 1 Tane Aci Yediniz.Tebrikler", Durum(c).Last());
        Assert.Equal(girdi, c.Contains("ReportScore 1 YOUR_PEPPER_LEADERBOARD_ID"));
    }

    [Fact]
    public void BiberKacisAnaSahneyeDoner()
    {
        Assert.Contains("LoadScene sahne0", Oyna("pepper", 0, "escape"));
    }

    [Fact]
    public void BiberYenirKameraBirSiraCikarUsteYeniSiraGelir()
    {
        // d[1] and d[2] follow the two pepper taps. d[3] follows the white tap, and d[4] follows a
        // pepper tap after the round has ended, which leaves the score at 2.
        var d = Durum(Oyna("pepper", 0, "tap pepper", "tap pepper", "tap white", "tap pepper"));
        for (int i = 1; i <= 2; i++)
        {
            Assert.StartsWith(i + " Tane Aci Yediniz. | ", d[i]);
            Assert.Contains("| rekor " + i + " |", d[i]);
            // Eating a pepper shifts the rows down one place: the rows at 1.0, 3.4 and 5.8 before
            // are the rows at -1.4, 1.0 and 3.4 after.
            Assert.Equal(Sira(d[i - 1], "1.0") + Sira(d[i - 1], "3.4") + Sira(d[i - 1], "5.8"), Sira(d[i], "-1.4") + Sira(d[i], "1.0") + Sira(d[i], "3.4"));
            Assert.Matches(@" 5\.8:o*Bo* ", d[i]);
        }
        Assert.StartsWith("2 Tane Aci Yediniz. | ", d[4]);
        Assert.Contains("| rekor 2 |", d[4]);
    }

    [Theory]
    [InlineData("wait 0", "swipe 0 400", "", 0)]
    [InlineData("start", "swipe 0 400", "teleport", 1)]
    [InlineData("start", "swipe 0 100", "", 0)]
    [InlineData("start", "swipe 0 800", "kirilma", 0)]
    public void BardakFirlatilirDururVeYerineKonur(string once, string hamle, string ses, int puan)
    {
        var c = Oyna("cup", 0, once, hamle);
        Assert.Equal(ses, Regex.Match(c, @"Sound: (\w+)").Groups[1].Value);
        Assert.Equal(once == "start", c.Contains("dasadssad"));
        Assert.StartsWith("puan " + puan + " | ", Durum(c).Last());
        // Whatever the swipe, the cup ends back at its start spot.
        Assert.Contains("| bardak (0.00, 0.07, -2.29) |", Durum(c).Last());
    }

    [Fact]
    public void BardakKacisDurdurmaPaneliniAcarZamaniDurdurur()
    {
        var d = Durum(Oyna("cup", 0, "start", "wait 1", "escape", "wait 10"));
        Assert.EndsWith("[durdurpanel]", d[3]);
        Assert.Equal(d[3], d[4]);
    }

    [Theory, InlineData("pepper", "tap white"), InlineData("cup", "wait 200")]
    public void TurBitinceBirKezReklamYaDaPPrefabCikar(string sahne, string bitir)
    {
        var c = Oyna(sahne, 0, "start", bitir, "wait 5");
        // A round's end gives either one interstitial or the pPrefab, never both and never
        // neither.
        Assert.Equal(1, Regex.Matches(c, "Interstitial shown").Count + (Durum(c).Last().Contains("[pPrefab]") ? 1 : 0));
    }

    [Theory, InlineData(0, true), InlineData(5, false)]
    public void BardakSaatiBitinceTurBirKezBiter(int rekor, bool girdi)
    {
        var c = Oyna("cup", rekor, girdi ? "signin" : "wait 0", "start", "wait 30.5", "swipe 0 400", "wait 150", "wait 5");
        var d = Durum(c);
        Assert.Contains("| 3 : 00 |", d[2]);
        // 30.5 s after the start, 149.5 s are left, which is cut to 2 : 29.
        Assert.Contains("| 2 : 29 |", d[3]);
        Assert.StartsWith("puan 1 | 0 : 00 | rekor " + Math.Max(rekor, 1) + " |", d.Last());
        Assert.EndsWith("[bittipanel]", d.Last());
        Assert.Single(Regex.Matches(c, @"^i\d+$", RegexOptions.Multiline));
        Assert.Equal(girdi, c.Contains("ReportScore 1 YOUR_CUP_LEADERBOARD_ID"));
    }
}
