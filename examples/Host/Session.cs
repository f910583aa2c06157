/*
 * Drives the engine's player from text commands. The constructor registers the scenes, starts the
 * arcade level and runs one frame; Run then turns each line into frames, input, messages to scene
 * objects or printed reports. Every command that advances time goes through Frame, which first
 * repeats OnCollisionStay for each held contact and then runs the player for frameLength. The
 * contacts and triggers sets link collide, trigger and leave: collide and trigger add an object,
 * and leave takes it out and sends the matching exit messages. Results print with a "> " prefix,
 * while scene loads are announced by the sceneLoaded handler.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    // Does the engine player's and the device's part for the stand-in: frames (of 1/60 s until fps sets another
    // rate), input, contacts and triggers with the playable character, carrying it as physics would, and the
    // host's commands, one a line.
    public class Session
    {
        // the speed, in units a second, at which move carries the playable character
        const float CarryingSpeed = 10f;

        /// <summary>
        /// Seconds of play per frame. fps replaces it with 1/N, and Wait and Move count their steps
        /// by it, so at 30 fps "wait 1" runs 30 frames rather than 60.
        /// </summary>
        float frameLength = 1f / 60f;

        /// <summary>
        /// Objects the character is in collision with; Frame sends OnCollisionStay both ways for
        /// each one, every frame, until leave removes it.
        /// </summary>
        readonly HashSet<GameObject> contacts = new HashSet<GameObject>();
        /// <summary>
        /// Objects entered with trigger; unlike contacts they get no stay messages, only enter and
        /// exit.
        /// </summary>
        readonly HashSet<GameObject> triggers = new HashSet<GameObject>();

        // registers the scenes, starts in the arcade level and runs its first frame
        public Session(string dataPath, SystemLanguage language = SystemLanguage.English)
        {
            Player.Reset();
            // Data path and language are set before any scene is registered or started, so the
            // starting scene already sees them.
            Application.persistentDataPath = dataPath;
            Application.systemLanguage = language;
            ArcadeLevel.Register();
            GameModeMenu.Register(); LevelsStores.Register();
            AdventureLevel.Register(); PassableDebriefing.Register();
            ChickensStoreScene.Register(); GambleMachineScene.Register();
            EndlessDebrief.Register();
            CoinsStore.Register();
            Offers.Register();
            CalmPhoneTutorial.Register();
            // Subscribed before Start, so a load that Start raises is printed as well.
            Player.sceneLoaded += name => Console.WriteLine("scene " + name);
            Player.Start(ArcadeLevel.Name);
            Frame();
        }

        public void Run(string line)
        {
            // Empty entries are dropped, so runs of spaces count as one; blank lines and lines
            // starting with # do nothing.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return;
            // The words after the command, rejoined by single spaces, so names of several words
            // survive: "show Next Button" gives "Next Button".
            string rest = string.Join(" ", words.Skip(1));
            switch (words[0])
            {
                // Numbers are read with the invariant culture, so the decimal separator is always
                // a point.
                case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
                case "tap": Touch(new Vector2(Screen.width / 2f, Screen.height / 2f)); break;
                case "touch": Touch(new Vector2(Number(words[1]), Number(words[2]))); break;
                // A start point is used only when both coordinates follow the direction: "swipe
                // left 100 200" starts at (100, 200), "swipe left 100" at the screen centre.
                case "swipe": Swipe(words.Length > 1 ? words[1] : "", words.Length > 3 ? new Vector2(Number(words[2]), Number(words[3])) : (Vector2?)null); break;
                case "key": Key(Enum.Parse<KeyCode>(rest, true)); break;
                case "send": Send(words.Skip(1).ToArray()); break;
                case "trigger": Trigger(rest); break;
                case "collide": Collide(rest); break;
                case "leave": Leave(rest); break;
                case "move": Move(new Vector2(Number(words[1]), Number(words[2]))); break;
                case "fps": frameLength = 1f / Number(words[1]); Print("frame rate " + words[1]); break;
                case "quality": Print("quality level " + QualitySettings.GetQualityLevel()); break;
                case "show": Show(rest); break;
                case "objects": Objects(); break;
                case "load": Load(rest); break;
                default: Print("unknown command " + words[0]); break;
            }
        }

        static void Print(string result) => Console.WriteLine("> " + result);

        static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

        /// <summary>
        /// Up to two decimals, trailing zeros dropped: 3.14159 gives "3.14", 2.50 gives "2.5", 4
        /// gives "4".
        /// </summary>
        static string Format(float number) => number.ToString("0.##", CultureInfo.InvariantCulture);

        // ongoing contacts stay (OnCollisionStay) each frame before the scripts' update, as physics would
        public void Frame()
        {
            // Unity's == null is also true for destroyed objects, so contacts destroyed since
            // collide are dropped, and all of them once the character is gone.
            contacts.RemoveWhere(o => o == null || Character == null);
            foreach (var other in contacts.ToArray())
            {
                Character.SendMessage("OnCollisionStay", CollisionWith(other), SendMessageOptions.DontRequireReceiver);
                other.SendMessage("OnCollisionStay", CollisionWith(Character), SendMessageOptions.DontRequireReceiver);
            }
            // The stay messages go out before RunFrame, so the scripts' update in this frame
            // already sees them.
            Player.RunFrame(frameLength);
        }

        public void Wait(float seconds)
        {
            // Rounded to whole frames: 0.5 s at 60 fps gives 30 frames, while 0.005 s gives none
            // and only prints.
            int frames = (int)Math.Round(seconds / frameLength);
            for (int i = 0; i < frames; i++) Frame();
            Print("waited " + seconds.ToString(CultureInfo.InvariantCulture) + " s");
        }

        void Touch(Vector2 point)
        {
            // Three frames, each with the mouse mirrored, so scripts reading either touches or the
            // mouse see one press and release.
            TouchFrame(point, TouchPhase.Began);
            TouchFrame(point, TouchPhase.Stationary);
            TouchFrame(point, TouchPhase.Ended);
            Print("touched " + point.x + " " + point.y);
        }

        void TouchFrame(Vector2 point, TouchPhase phase)
        {
            Input.SetTouches(new Touch { position = point, phase = phase });
            Input.SetMousePosition(point);
            // The button is held on the Began and Stationary frames and released on the Ended one.
            Input.SetMouseButton(0, phase != TouchPhase.Ended);
            Frame();
        }

        // from the centre of the screen, or from a given point
        void Swipe(string direction, Vector2? from = null)
        {
            var start = from ?? new Vector2(Screen.width / 2f, Screen.height / 2f);
            Vector2 path;
            switch (direction)
            {
                case "left": path = new Vector2(-Screen.width / 3f, 0); break;
                case "right": path = new Vector2(Screen.width / 3f, 0); break;
                case "up": path = new Vector2(0, Screen.height / 3f); break;
                case "down": path = new Vector2(0, -Screen.height / 3f); break;
                // An unknown direction returns before any touch, so no frame runs.
                default: Print("unknown direction " + direction); return;
            }
            // Five frames: Began at the start, Moved at 1/4, 2/4 and 3/4 of the path, Ended at its
            // end; "left" from x 450 on a 900-wide screen passes 375, 300 and 225 and ends at 150.
            const int steps = 4;
            TouchFrame(start, TouchPhase.Began);
            for (int i = 1; i < steps; i++) TouchFrame(start + path * ((float)i / steps), TouchPhase.Moved);
            TouchFrame(start + path, TouchPhase.Ended);
            Print("swiped " + direction);
        }

        void Key(KeyCode key)
        {
            // The key is down for exactly one frame.
            Input.PressKey(key);
            Frame();
            Input.ReleaseKey(key);
            Print("pressed " + key);
        }

        // OBJECT METHOD [ARG]: the object's name is the longest run of words that names an object
        void Send(string[] words)
        {
            // Longest name first, at least one word for the name and one for the method: for
            // "Coins Kit Gold OnPurchaseButton 3" it tries "Coins Kit Gold OnPurchaseButton", then
            // finds "Coins Kit Gold" and sends OnPurchaseButton with 3.
            for (int split = words.Length - 1; split >= 1; split--)
            {
                var target = Named(string.Join(" ", words.Take(split)));
                if (target == null) continue;
                string method = words[split];
                string argument = string.Join(" ", words.Skip(split + 1));
                if (argument == "") target.SendMessage(method);
                else target.SendMessage(method, Argument(argument));
                Print("sent " + method + " to " + target.name);
                return;
            }
            Print("no object for: " + string.Join(" ", words));
        }

        // NAME, or NAME#N for the N-th live object so named (the copies of one prefab)
        static GameObject Named(string name)
        {
            int hash = name.LastIndexOf('#');
            // Without a number after the last '#' the whole text goes to GameObject.Find. "Kit#2"
            // is the second live object named "Kit" in FindObjectsOfType's order; too few matches,
            // or N below 1, gives null.
            if (hash < 0 || !int.TryParse(name.Substring(hash + 1), out int n)) return GameObject.Find(name);
            return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
                .Where(o => o.name == name.Substring(0, hash)).ElementAtOrDefault(n - 1);
        }

        static object Argument(string text)
        {
            // Int is tried before float, so "3" arrives as an int and "3.5" as a float; anything
            // else stays a string.
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
            if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
            return text;
        }

        static GameObject Character => AbstractPlayableCharacter.instance == null ? null : AbstractPlayableCharacter.instance.gameObject;

        /// <summary>
        /// Reports and returns null both when no object has the name and when there is no playable
        /// character, so callers check only the result.
        /// </summary>
        GameObject Other(string name)
        {
            var other = GameObject.Find(name);
            if (other == null) Print("no object " + name);
            else if (Character == null) Print("no playable character");
            else return other;
            return null;
        }

        /// <summary>
        /// One contact at the character's position with an upward normal, used for both sides of a
        /// collision.
        /// </summary>
        static Collision CollisionWith(GameObject other) =>
            new Collision(other.GetComponent<Collider>(), new ContactPoint(Character.transform.position, Vector3.up));

        // frame by frame, in a straight line, with the rigidbody's velocity along the way
        void Move(Vector2 point)
        {
            if (Character == null)
            {
                Print("no playable character");
                return;
            }
            var character = Character;
            var body = character.GetComponent<Rigidbody>();
            // Z is kept, so move changes only x and y.
            var target = new Vector3(point.x, point.y, character.transform.position.z);
            // Distance per frame: 10 units a second at 60 fps is about 0.167 units, so a move of
            // one unit takes about six frames.
            float reach = CarryingSpeed * frameLength;
            while (character != null && character.transform.position != target)
            {
                var path = target - character.transform.position;
                // The last step is the remainder, so the position lands exactly on the target and
                // the loop ends.
                var step = path.magnitude <= reach ? path : path.normalized * reach;
                // The velocity reads CarryingSpeed on every full step and less on the last,
                // shorter one.
                body.velocity = step / frameLength;
                character.transform.position += step;
                Frame();
            }
            // The character can be destroyed during a frame, which ends the loop early.
            if (character == null)
            {
                Print("no playable character");
                return;
            }
            body.velocity = Vector3.zero;
            Print(character.name + " moved to " + Format(point.x) + " " + Format(point.y));
        }

        void Trigger(string name)
        {
            var other = Other(name);
            if (other == null) return;
            triggers.Add(other);
            Character.SendMessage("OnTriggerEnter", other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
            other.SendMessage("OnTriggerEnter", Character.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
            Print(Character.name + " entered " + name);
        }

        void Collide(string name)
        {
            var other = Other(name);
            if (other == null) return;
            contacts.Add(other);
            Character.SendMessage("OnCollisionEnter", CollisionWith(other), SendMessageOptions.DontRequireReceiver);
            other.SendMessage("OnCollisionEnter", CollisionWith(Character), SendMessageOptions.DontRequireReceiver);
            Print(Character.name + " touches " + name);
        }

        void Leave(string name)
        {
            var other = Other(name);
            if (other == null) return;
            // Contacts are checked first: an object in both sets gets the collision exit on one
            // leave and the trigger exit on the next. The message prints even for an object in
            // neither set.
            if (contacts.Remove(other))
            {
                Character.SendMessage("OnCollisionExit", CollisionWith(other), SendMessageOptions.DontRequireReceiver);
                other.SendMessage("OnCollisionExit", CollisionWith(Character), SendMessageOptions.DontRequireReceiver);
            }
            else if (triggers.Remove(other))
            {
                Character.SendMessage("OnTriggerExit", other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
                other.SendMessage("OnTriggerExit", Character.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
            }
            Print(Character.name + " left " + name);
        }

        void Show(string name)
        {
            // GameObject.Find finds only active objects, so an inactive one reads "not active"
            // with no children listed.
            var target = GameObject.Find(name);
            if (target == null)
            {
                Print(name + ": not active");
                return;
            }
            var position = target.transform.position;
            Print(name + ": active at " + Format(position.x) + " " + Format(position.y));
            // Inactive children are included and marked "(inactive)"; images are listed only when
            // filled.
            foreach (var image in target.GetComponentsInChildren<Image>(true))
                if (image.type == Image.Type.Filled) Print("  " + image.name + Inactive(image) + ": filled " + Format(image.fillAmount));
            foreach (var text in target.GetComponentsInChildren<Text>(true))
                Print("  " + text.name + Inactive(text) + ": " + text.text);
            foreach (var text in target.GetComponentsInChildren<TextMesh>(true))
                Print("  " + text.name + Inactive(text) + ": " + text.text);
            foreach (var sprite in target.GetComponentsInChildren<SpriteRenderer>(true))
                if (sprite.sprite != null || sprite.size != Vector2.zero)
                    Print("  " + sprite.name + Inactive(sprite) + ":" + (sprite.sprite != null ? " sprite " + sprite.sprite.name : "")
                        + (sprite.size != Vector2.zero ? " size " + sprite.size.x.ToString(CultureInfo.InvariantCulture) : ""));
        }

        static string Inactive(Component c) => c.gameObject.activeInHierarchy ? "" : " (inactive)";

        void Objects()
        {
            // Only root objects are listed, children left out.
            var roots = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null);
            Print("objects: " + string.Join(", ", roots.Select(t => t.name)));
        }

        public void Load(string scene)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
            // The frame lets the new scene's scripts start before its name is printed.
            Frame();
            Print("loaded " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }
    }
}
