/*
 * Checks library parts built in code rather than loaded from scenes. These are audio event assets
 * that set a source's clip, volume and pitch, listeners, runtime sets and key events that work
 * only while their object is active, and name lookups in string and color containers.
 * CreateInstance and AddComponent create each part. The assertions read back the AudioSource
 * fields or counters kept in closures.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLin.Audio;
using CylaLin.Containers;
using CylaLin.GameEvents;
using CylaLin.GameEvents.Internal;
using CylaLin.Input;
using CylaLin.Runtime;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Tests
{
    public class CylaLinPartsTests : Game
    {
        /// <summary>
        /// Wraps a counting action in a UnityEvent so it can serve as a listener's response.
        /// </summary>
        static UnityEvent Counting(System.Action count)
        {
            var response = new UnityEvent();
            response.AddListener(() => count());
            return response;
        }

        [Fact]
        public void AudioEventsChooseTheirClipVolumeAndPitch()
        {
            var source = new GameObject("Source").AddComponent<AudioSource>();
            var clips = new List<AudioClip> { new AudioClip { name = "a" }, new AudioClip { name = "b" }, new AudioClip { name = "c" } };

            var simple = ScriptableObject.CreateInstance<AudioEventSimple>();
            simple.clip = clips[0];
            simple.volume = 0.5f;
            simple.pitch = 2;
            simple.Play(source);
            // A simple event copies its clip, volume and pitch onto the source unchanged.
            Assert.Equal((clips[0], 0.5f, 2f), (source.clip, source.volume, source.pitch));

            // With random playback off, the clips play in order and wrap: a, b, c, a.
            var cycling = ScriptableObject.CreateInstance<MultiAudioEvent>();
            cycling.clips = clips;
            cycling.randomPlaybak = false;
            var played = new List<AudioClip>();
            for (int i = 0; i < 4; i++)
            {
                cycling.Play(source);
                played.Add(source.clip);
            }
            Assert.Equal(new[] { clips[0], clips[1], clips[2], clips[0] }, played);
            // An Index of 7, past the three clips, still plays c instead of failing.
            cycling.Index = 7;
            cycling.Play(source);
            Assert.Equal(clips[2], source.clip);

            // Left at its defaults, the random event picks among the clips, keeps Index on the
            // clip played, and draws volume in 0.8 to 1 and pitch in 0.8 to 1.1.
            var random = ScriptableObject.CreateInstance<MultiAudioEventExtended>();
            random.clips = clips;
            var picked = new HashSet<AudioClip>();
            for (int i = 0; i < 30; i++)
            {
                random.Play(source);
                picked.Add(source.clip);
                Assert.Equal(clips.IndexOf(source.clip), random.Index);
                Assert.InRange(source.volume, 0.8f, 1f);
                Assert.InRange(source.pitch, 0.8f, 1.1f);
            }
            Assert.True(picked.Count > 1);

            // an asset loaded with the ranges set in the inspector keeps them
            var tuned = ScriptableObject.CreateInstance<AudioEventExtended>();
            tuned.clip = clips[0];
            random.volume = tuned.volume = new RangedFloat { minValue = 0.2f, maxValue = 0.3f };
            random.pitch = tuned.pitch = new RangedFloat { minValue = 2f, maxValue = 2.5f };
            // Both copies draw within the ranges set, volume 0.2 to 0.3 and pitch 2 to 2.5.
            foreach (AudioEvent loaded in new AudioEvent[] { Object.Instantiate(tuned), Object.Instantiate(random) })
            {
                loaded.Play(source);
                Assert.InRange(source.volume, 0.2f, 0.3f);
                Assert.InRange(source.pitch, 2f, 2.5f);
            }
        }

        [Fact]
        public void ListenersRuntimeSetsAndKeyEventsWorkWhileTheirObjectIsActive()
        {
            int heard = 0, down = 0, held = 0;
            var gameEvent = ScriptableObject.CreateInstance<GameEvent>();
            var set = ScriptableObject.CreateInstance<RuntimeSetMonoBehaviour>();
            var parts = new GameObject("Parts");
            // The object starts inactive so that every part is in place before any of them is
            // enabled.
            parts.SetActive(false);
            var listener = parts.AddComponent<MultiEventListener>();
            listener.events = new List<CylaLin.GameEvents.Internal.Event> { new CylaLin.GameEvents.Internal.Event { gameEvent = gameEvent, responce = Counting(() => heard++) } };
            var member = parts.AddComponent<RuntimeSetForMonobehaviour>();
            member.runtimeSet = set;
            member.monoBehaviour = listener;
            parts.AddComponent<KeyEvents>().events = new List<KeyEvent>
            {
                new KeyEvent { key = KeyCode.Alpha1, response = Counting(() => down++) },
                new KeyEvent { key = KeyCode.Alpha1, hold = true, response = Counting(() => held++) }
            };
            parts.SetActive(true);

            // The event is heard once; Alpha1 held over two frames fires the down event once and
            // the hold event once per frame, giving (1, 1, 2).
            gameEvent.OnEvent();
            Input.PressKey(KeyCode.Alpha1);
            session.Frame();
            session.Frame();
            Input.ReleaseKey(KeyCode.Alpha1);
            session.Frame();
            Assert.Equal((1, 1, 2), (heard, down, held));
            Assert.Equal(listener, set.Items.Single());

            // Deactivating removes the listener from the set and stops it from hearing the event.
            parts.SetActive(false);
            gameEvent.OnEvent();
            Assert.Equal(1, heard);
            Assert.Empty(set.Items);
        }

        [Fact]
        public void ContainersFindByNameOrGiveNothing()
        {
            var strings = ScriptableObject.CreateInstance<StringContainer>();
            strings.items = new List<StringItem> { new StringItem { name = "title", text = "Chicken" } };
            var colors = ScriptableObject.CreateInstance<ColorContainer>();
            colors.items = new List<ColorItem> { new ColorItem { name = "sky", color = Color.white } };
            // A missing name gives null for strings and Color.clear for colors.
            Assert.Equal("Chicken", strings.FindByName("title"));
            Assert.Null(strings.FindByName("ground"));
            Assert.Equal(Color.white, colors.FindByName("sky"));
            Assert.Equal(Color.clear, colors.FindByName("ground"));
        }
    }
}
