/*
 * Checks how the program follows the system language and the measured frame rate. Each language
 * case starts a new session on the same data folder and waits 0.1 s before reading labels, fonts
 * and logos. The quality tests either play a round at a set fps or write QualityController's
 * totals and call ProcessQuality directly, then read the level from QualitySettings.
 */
using CylaLin;
using SA.Android.App;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

namespace Tests
{
    public class LanguagesAndQualityTests : Game
    {
        static TextMesh TapAdvice => GameObject.Find("Tap Advice Text").GetComponent<TextMesh>();

        [Fact]
        public void LabelsAndLogoFollowTheRegionLanguage()
        {
            // Replacing the session restarts the program on the same saved data under the given
            // system language, so each language below gets a session of its own.
            session = new Host.Session(dataPath, SystemLanguage.Ukrainian);
            Run("wait 0.1");
            Assert.Equal("НАЖМИ \n ДЛЯ ПРЫЖКА", TapAdvice.text);
            // The text is 18 characters, counting the spaces and the line break, so the finger's x
            // is 0.3 × 18 / 2 + 0.5 = 3.2, compared to three decimal places.
            Assert.Equal(0.3f * TapAdvice.text.Length / 2 + 0.5f, GameObject.Find("Finger").transform.localPosition.x, 3);
            Assert.NotNull(GameObject.Find("Logo Russian"));
            Assert.Null(GameObject.Find("Logo English"));

            session = new Host.Session(dataPath, SystemLanguage.Chinese);
            Run("wait 0.1");
            Assert.Equal("點擊 \n 跳躍", TapAdvice.text);
            Assert.Equal("CJK Font", TapAdvice.font.name);
            Assert.Equal("CJK Font Material", TapAdvice.GetComponent<MeshRenderer>().material.name);

            session = new Host.Session(dataPath, SystemLanguage.Japanese);
            Run("wait 0.1");
            Assert.Equal("TAP \n TO JUMP", TapAdvice.text);
            // The spam message appears only after landing, entering its zone and tapping, so all
            // three must happen before it is looked up.
            Run("collide Ground", "trigger Jump Spam Zone", "tap", "wait 0.1");
            var message = GameObject.Find("Jump Spam Message").GetComponent<UnityEngine.UI.Text>();
            Assert.Equal("NO NEED TO TAP SO OFTEN", message.text);
            // Japanese shows the English text, yet the message still takes the CJK font.
            Assert.Equal("CJK Font", message.font.name);

            session = new Host.Session(dataPath, SystemLanguage.Finnish);
            Run("wait 0.1");
            Assert.Equal("TAP \n TO JUMP", TapAdvice.text);

            // a 3D label's text whose size is left at zero keeps the label's scale
            var label = new GameObject("Label").AddComponent<TextBasedOnRegion>();
            label.textmesh = label.gameObject.AddComponent<TextMesh>();
            // The Finnish session shows English texts, so the English entry is the one applied.
            label.localizedText = new[] { new LocalizedText(RegionLanguage.English, 0) { text = "BEST" } };
            Run("wait 0.1");
            Assert.Equal("BEST", label.textmesh.text);
            Assert.Equal(Vector3.one, label.transform.localScale);
        }

        [Fact]
        public void RegionTableGivesTheLanguagesItListsAndEnglishOtherwise()
        {
            var table = new (SystemLanguage, RegionLanguage)[]
            {
                (SystemLanguage.Ukrainian, RegionLanguage.Russian), (SystemLanguage.Belarusian, RegionLanguage.Russian),
                (SystemLanguage.Chinese, RegionLanguage.ChineseTraditional), (SystemLanguage.ChineseSimplified, RegionLanguage.EasyChinese),
                (SystemLanguage.Spanish, RegionLanguage.Spain), (SystemLanguage.Portuguese, RegionLanguage.Portugeese),
                (SystemLanguage.Unknown, RegionLanguage.English)
            };
            foreach (var (system, region) in table)
            {
                Application.systemLanguage = system;
                Assert.Equal(region, Region.GetRegionLanguage());
            }
        }

        [Fact]
        public void RoundAtALowFrameRateLowersTheQualityLevelAtItsEnd()
        {
            // At a steady 40 fps the level stays at 5 during play and drops by one only once the
            // round is lost on the saw, and the rate measured at level 5 is kept in fpsOfLevel.
            Run("fps 40", "collide Ground", "tap", "wait 3");
            Assert.Equal(5, QualitySettings.GetQualityLevel());
            Run("collide Saw", "wait 1");
            Assert.Equal(4, QualitySettings.GetQualityLevel());
            Assert.InRange(QualityController.instance.fpsOfLevel[5], 35, 41);
        }

        [Fact]
        public void QualityLevelIsLoweredHeldOrRaisedByTheMeasuredRates()
        {
            var quality = QualityController.instance;
            // One sample with a total equal to fps makes the average exactly fps.
            void Measure(float fps, int expectedLevel)
            {
                quality._totalFps = fps;
                quality._totalValues = 1;
                quality.ProcessQuality();
                Assert.Equal(expectedLevel, QualitySettings.GetQualityLevel());
            }
            // Starting from 5: 40 lowers it to 4, 55 holds it, 60 still holds it, 50 lowers it to
            // 3, and 60 raises it back to 4.
            Measure(40, 4);
            Measure(55, 4);
            Measure(60, 4);   // level 5 was measured too slow
            Measure(50, 3);
            Measure(60, 4);

            QualitySettings.SetQualityLevel(2);
            Measure(50, 2);
            Measure(40, 1);
            Measure(30, 1);
        }

        [Fact]
        public void OptimizersApplyTheQualityLevelInForceAtTheRoundStart()
        {
            Run("wait 0.1");
            Assert.Equal("Coin High", GameObject.Find("Coin 1").GetComponent<MeshRenderer>().material.name);
            Assert.Equal("Saw High", GameObject.Find("Saw Mesh").GetComponent<MeshRenderer>().material.name);
            Assert.Equal(ShadowCastingMode.On, GameObject.Find("Body").GetComponent<MeshRenderer>().shadowCastingMode);
            Assert.Null(GameObject.Find("Shadow Box"));

            // The new level shows only after a restart, because the optimizers apply the level in
            // force when the round begins: low materials, no mesh shadows, and a shadow box in
            // their place.
            QualitySettings.SetQualityLevel(1);
            Run("send Procedures Restart_Level", "wait 0.1");
            Assert.Equal("Coin Low", GameObject.Find("Coin 1").GetComponent<MeshRenderer>().material.name);
            Assert.Equal("Saw Low", GameObject.Find("Saw Mesh").GetComponent<MeshRenderer>().material.name);
            Assert.Equal(ShadowCastingMode.Off, GameObject.Find("Body").GetComponent<MeshRenderer>().shadowCastingMode);
            Assert.NotNull(GameObject.Find("Shadow Box"));
            Assert.Equal(ShadowCastingMode.Off, GameObject.Find("Ground").GetComponent<MeshRenderer>().shadowCastingMode);
        }

        [Fact]
        public void LinksOpenTheStorePageAndTheSocialPages()
        {
            Run("collide Ground", "tap", "collide Saw", "wait 3", "send Ads Ribbon OnButtonPressed");
            // The last started intent must view the store page for this app's own identifier.
            Assert.Equal("android.intent.action.VIEW market://details?id=" + Application.identifier,
                AN_MainActivity.Instance.startedIntents[^1].ToString());

            new GameObject("Facebook").AddComponent<FollowOnFacebook>().Follow();
            new GameObject("Instagram").AddComponent<FollowOnInstagram>().Follow();
            // Facebook is followed first, so its URL is the second to last one opened.
            Assert.Contains("facebook.com", Application.openedURLs[^2]);
            Assert.Contains("instagram.com", Application.openedURLs[^1]);
        }
    }
}
