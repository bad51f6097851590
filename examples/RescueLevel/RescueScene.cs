// The host's part of a land-rescue level: builds the objects its scene would hold, with the
// game's own components wired as the code expects. Scenes are not part of the code.
using UnityEngine;
using UnityEngine.UI;

namespace RescueLevel
{
    /// <summary>
    /// Keeps handles to the objects and components the constructor builds, so a driver can press
    /// the HUD and stick and then read the timer and rescue count as frames run.
    /// </summary>
    public class RescueScene
    {
        public GameObject Helicopter, Joypad, Explosion;
        /// <summary>
        /// One model per helicopter choice, named Heli1 to Heli3, each a child of Helicopter and
        /// left inactive. The HUD is given this same array as its helicopters.
        /// </summary>
        public GameObject[] Models = new GameObject[3];
        public Helicopter_Physics Physics;
        public Gameinterfacecontroller Hud;
        public Controls Controls;
        public Touchcontrols Stick;
        public Camera ControlCamera;
        public SmoothFollow Follow;
        public timer Timer;
        public RescueCount Rescue;
        public Rescuer_Look Look;
        public Helidropzone Zone;
        public Animation_Handler Person;

        /// <summary>
        /// Creates a named object and tags it if a tag is given. With a parent, it attaches the
        /// object there and zeroes its local position, so it sits at the parent's origin. Without a
        /// parent, its position stays as created.
        /// </summary>
        public static GameObject Make(string name, GameObject parent = null, string tag = null)
        {
            var go = new GameObject(name);
            if (parent != null)
            {
                go.transform.parent = parent.transform;
                go.transform.localPosition = Vector3.zero;
            }
            if (tag != null) go.tag = tag;
            return go;
        }

        /// <summary>
        /// Make followed by AddComponent, returning the new component rather than its object.
        /// Callers reach the object through the component, as Timer and Rescue do.
        /// </summary>
        public static T With<T>(string name, GameObject parent = null, string tag = null) where T : Component, new() =>
            Make(name, parent, tag).AddComponent<T>();

        /// <summary>
        /// Adds a Rigidbody marked kinematic. The host's PhysicsStep moves only non-kinematic
        /// bodies, so these objects stay where they are placed, yet their colliders still count as
        /// having a body for contact checks.
        /// </summary>
        static Rigidbody Body(GameObject go)
        {
            var rb = go.AddComponent<Rigidbody>();
            rb.isKinematic = true;
            return rb;
        }

        /// <summary>
        /// The tag doubles as the name. Host.Prefab takes the object out of the scene before its
        /// box collider and non-kinematic body are added, so it serves only as a template for the
        /// weapons.
        /// </summary>
        static GameObject Projectile(string tag)
        {
            var shot = Host.Prefab(Make(tag, null, tag));
            shot.AddComponent<BoxCollider>();
            shot.AddComponent<Rigidbody>();
            return shot;
        }

        /// <summary>A HUD button with its ammo count as a Text on its first child.</summary>
        static GameObject AmmoButton(string name, GameObject parent)
        {
            var go = Make(name, parent);
            go.AddComponent<AudioSource>();
            go.AddComponent<Animation>();
            // The Text sits on a child named after the button plus " Count". It is the only child
            // made here, which makes it the first child the summary refers to.
            With<Text>(name + " Count", go);
            return go;
        }

        /// <summary>Starts the level empty and builds it: the helicopter starts at the origin, height 20, facing the drop zone 60 ahead.</summary>
        public RescueScene(string level = "Level2", int buildIndex = 3)
        {
            // StartScene clears the host's object list, contacts and input first, so everything
            // made below belongs to this level alone.
            Host.StartScene(level, buildIndex);
            Explosion = Host.Prefab(Make("Explosion"));
            // One template per projectile kind, shared by the weapons of all three models.
            GameObject bullet = Projectile("bullet"), rocket = Projectile("rocket"), missile = Projectile("missile");

            Helicopter = Make("Helicopter", null, "joint");
            Helicopter.transform.position = new Vector3(0, 20, 0);
            Body(Helicopter);
            Physics = Helicopter.AddComponent<Helicopter_Physics>();
            With<HingeJoint>("Junction", Helicopter, "junction");
            // These objects are found by tag rather than by field. HeliSound must exist before
            // Hud.clips is filled further down, because that line looks it up by its Heli tag.
            Make("HeliSound", null, "Heli").AddComponent<AudioSource>();
            Make("TopBlades", null, "blades").AddComponent<Animation>();
            Make("BackBlades", null, "bblades").AddComponent<Animation>();
            Make("Save Me", null, "Save Me");
            var gameover = Make("GameOverPanel");
            gameover.AddComponent<AudioSource>();
            // The panel is built inactive and handed to every model's HeliDest.
            gameover.SetActive(false);

            Timer = With<timer>("Timer");
            Timer.totalTime = 300;
            // The timer's text is a TextMesh on the timer's own object. Program prints it each
            // second through Timer.timetext.
            Timer.timetext = Timer.gameObject.AddComponent<TextMesh>();

            // The MainCamera tag together with an enabled Camera is what the host's Camera.main
            // looks for, so this object is the one it returns. SmoothFollow then chases the
            // helicopter root.
            var heck = Make("heck", null, "MainCamera");
            heck.transform.position = new Vector3(0, 40, -40);
            heck.AddComponent<Camera>();
            Follow = heck.AddComponent<SmoothFollow>();
            Follow.target = Helicopter.transform;

            var hudObject = Make("HUD");
            Hud = hudObject.AddComponent<Gameinterfacecontroller>();
            Hud.time = Timer;
            Hud.jsScript = Follow;
            // Each HUD array gets one slot per model, and the loop below fills index i for model
            // i.
            Hud.machineGun = new csGun[3];
            Hud.rocket = new csGun[3];
            Hud.guided = new csGuidedSystem[3];
            Hud.crossHair = new GameObject[3];
            Hud.mat = new Material[3];
            Hud.mat2 = new Material[3];
            for (int i = 0; i < 3; i++)
            {
                var model = Models[i] = Make("Heli" + (i + 1), Helicopter, "model");
                // Each model gets its own kinematic body and a 4 x 2 x 6 box, separate from the
                // Body child's body and collider.
                Body(model);
                model.AddComponent<BoxCollider>().size = new Vector3(4, 2, 6);
                var dest = model.AddComponent<HeliDest>();
                dest.heliparts = new GameObject[] { Make("Tail", model) };
                dest.explosion = Explosion;
                dest.tm = Timer;
                dest.gameover = gameover;
                var player = Make("Body", model, "Player");
                Body(player);
                player.AddComponent<BoxCollider>();
                // Gun, rockets and guided launcher are children of the model, so they take the
                // model's active state.
                Hud.machineGun[i] = With<csGun>("Gun", model);
                Hud.rocket[i] = With<csGun>("Rockets", model);
                Hud.guided[i] = With<csGuidedSystem>("Guided", model);
                Hud.machineGun[i].projectile = bullet;
                Hud.rocket[i].projectile = rocket;
                Hud.guided[i].missile = missile;
                // Deactivated only after all wiring is done. The host wakes behaviours only on
                // objects active in the hierarchy, so no model script runs until a model is
                // switched on.
                model.SetActive(false);
                Hud.crossHair[i] = Make("CrossHair" + (i + 1), hudObject, "xHair");
                Hud.crossHair[i].AddComponent<csCrossHair>();
                Hud.mat[i] = new Material(Shader.Find("Diffuse"));
                Hud.mat2[i] = new Material(Shader.Find("Diffuse"));
            }
            Hud.helicopters = Models;

            // The orthographic control camera sits far below the level at y -500. The up and down
            // buttons and the stick's button are placed at the same height so rays cast from this
            // camera can reach them.
            ControlCamera = With<Camera>("ControlCamera");
            ControlCamera.orthographic = true;
            ControlCamera.transform.position = new Vector3(0, -500, 0);
            Joypad = Make("Joypad", hudObject);
            Controls = Joypad.AddComponent<Controls>();
            // Given the helicopter root object, not the Junction child that carries the
            // HingeJoint.
            Controls.ParentHingeJoint = Helicopter;
            Controls.up = Make("Up", Joypad);
            Controls.down = Make("Down", Joypad);
            // Both buttons share the same spot and get a sprite and a box collider.
            foreach (var button in new[] { Controls.up, Controls.down })
            {
                button.AddComponent<SpriteRenderer>();
                button.AddComponent<BoxCollider>();
                button.transform.position = new Vector3(100, -500, 0);
            }
            Stick = With<Touchcontrols>("Stick", Joypad);
            Stick.cameras = ControlCamera.gameObject;
            Stick.baseCont = Make("Base", Stick.gameObject);
            Stick.handCont = Make("Hand", Stick.gameObject);
            Stick.button = Make("button", Stick.gameObject);
            // The stick's hit box is 20 wide and 12 high, placed 10 along z from the control
            // camera's x and y.
            Stick.button.transform.position = new Vector3(0, -500, 10);
            Stick.button.AddComponent<BoxCollider>().size = new Vector3(20, 12, 1);
            // The physics component is pointed at the stick's object, the same Touchcontrols that
            // PushStick drives.
            Physics.mwogController = Stick.gameObject;

            Hud.pausepad = Make("PausePad", hudObject);
            Hud.pauseDialog = Make("PauseDialog", hudObject);
            Hud.pauseButton = Make("Pause Button", hudObject);
            Hud.pauseBackground = Make("PauseBackground", hudObject);
            Hud.map = Make("Map", hudObject);
            Hud.howTofly = Make("HowToFly", hudObject);
            Hud.howTofly.AddComponent<Animation>();
            Hud.legends = Make("Legends", hudObject);
            Hud.legends.AddComponent<Animation>();
            Hud.one = Make("One", hudObject);
            Hud.HeliPowerUpSlider = Make("PowerSlider", hudObject);
            Hud.Skip = Make("Skip", hudObject);
            Hud.rings = new[] { Make("Ring", hudObject) };
            // Relies on the HeliSound object made earlier, found through its Heli tag.
            Hud.clips = new[] { GameObject.FindGameObjectWithTag("Heli").audio };
            Hud.gun = Make("GunSight", hudObject);
            Hud.missile = Make("MissileSight", hudObject);
            Hud.missile.AddComponent<AudioSource>();
            Hud.guidedsystem = Make("GuidedSight", hudObject);
            Hud.guidedsystem.AddComponent<AudioSource>();
            Hud.xsymbol = Make("X", hudObject, "clone");
            Hud.guns = AmmoButton("Guns", hudObject);
            Hud.missiles = AmmoButton("Missiles", hudObject);
            Hud.gmissiles = AmmoButton("GMissiles", hudObject);
            Hud.help = Make("Help", hudObject);
            Hud.nhlp = Make("NextHelp", hudObject);
            Hud.phlp = Make("PrevHelp", hudObject);
            Hud.back = Make("Back", hudObject);
            // The same Joypad is handed to Person and Zone below.
            Hud.joypad = Joypad;

            var board = Make("ScoreBoard", null, "ScoreBoard");
            board.AddComponent<Animation>();
            board.AddComponent<AudioSource>();

            // The person stands 66 ahead at flight height and is turned 180 degrees about y, so
            // its forward points back along -z toward the start. Its trigger sphere of radius 15
            // reaches from z 51 to 81.
            var person = Make("Person");
            person.transform.position = new Vector3(0, 20, 66);
            person.transform.rotation = Quaternion.Euler(0, 180, 0);
            person.AddComponent<Animation>();
            var reach = person.AddComponent<SphereCollider>();
            reach.isTrigger = true;
            reach.radius = 15;
            // The person has no Rigidbody. The host skips pairs in which neither collider has a
            // body, so this trigger only meets bodied colliders such as the kinematic models.
            Person = person.AddComponent<Animation_Handler>();

            Look = With<Rescuer_Look>("Arrow", null, "Arrow_Look");
            Look.peoples = new[] { person };
            Look.police = new[] { Make("Police") };
            Look.paths = new[] { Make("Path") };
            Look.next = Make("Next");
            Look.next.AddComponent<AudioSource>();

            Rescue = With<RescueCount>("Rescued");
            Rescue.gameObject.AddComponent<TextMesh>();
            // One person to rescue. Program prints this object's TextMesh each second.
            Rescue.TotalRescueCount = 1;
            Rescue.missionCompleted = Make("MissionCompleted");
            Rescue.missionCompleted.AddComponent<AudioSource>();
            // Kept inactive, as is the game-over panel.
            Rescue.missionCompleted.SetActive(false);
            Rescue.tm = Timer;

            Person.rescue = Rescue;
            Person.redBlip = Make("RedBlip");
            Person.physicsEngine = Helicopter;
            Person.joypad = Joypad;
            Person.smf = Follow;
            Person.arhandler = Look;
            Person.tm = Timer;
            Person.two = Make("Two");
            Person.three = Make("Three");

            var area = Make("DropZoneArea");
            // DropZone is placed after parenting, which overrides Make's zeroed local position.
            // Its 10-unit trigger cube centred at (0, 20, 60) spans z 55 to 65 and y 15 to 25.
            // That is inside the person's reach, and the start height of 20 is within it.
            Zone = With<Helidropzone>("DropZone", area);
            Zone.transform.position = new Vector3(0, 20, 60);
            var zoneBox = Zone.gameObject.AddComponent<BoxCollider>();
            zoneBox.isTrigger = true;
            zoneBox.size = new Vector3(10, 10, 10);
            // Zone is handed the same person object that Look and Person use.
            Zone.peoples = new[] { person };
            Zone.physicsEngine = Helicopter;
            Zone.joypad = Joypad;
            Zone.scr = Follow;
        }

        /// <summary>The first frame, then Skip, then the power slider to 1.</summary>
        public void PowerUp()
        {
            // The first frame both wakes and starts every active behaviour, since Frame runs the
            // Awake pass and then the Start pass before any updates. In all, PowerUp spends four
            // frames, 0.08 s at 0.02 s each.
            Host.Step();
            Hud.skip();
            Host.Step(2);
            Hud.Onpowerchanged(1);
            Host.Step();
        }

        /// <summary>The screen point of the stick's centre.</summary>
        public static readonly Vector2 StickCentre = new Vector2(400, 100);

        /// <summary>Presses the stick at its centre, then drags it by the offset, a frame each.</summary>
        public void PushStick(Vector2 offset)
        {
            // A touch set through Host.Touch lasts one frame, because Frame clears the touches at
            // its end. So Began and Moved are each seen in exactly one frame. With Program's
            // offset of (0, 250), the stick moves to (400, 350) with that same delta.
            Host.Touch(new Touch { phase = TouchPhase.Began, position = StickCentre });
            Host.Step();
            Host.Touch(new Touch { phase = TouchPhase.Moved, position = StickCentre + offset, deltaPosition = offset });
            Host.Step();
        }
    }
}
