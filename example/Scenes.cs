/*
 * Builds each scene's objects when SceneManager reports a load, and wires the game scripts to them
 * through their public fields. Load triggers the build inside LoadScene, then runs one frame so
 * the new scripts get Awake, OnEnable, Start and a first Update before anything is read. Objects
 * made inactive keep their scripts asleep until they and their parents are shown. The knife field
 * is set anew on each level build.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The plainest stand-in for the game's built scenes: when the engine stand-in loads a scene, this
/// makes its objects and joins the real scripts to them. Index 2 is the level menu, 3 a cut scene,
/// any other a level.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The knife's weapon, kept so that its haveWeapon can be read after the knife is gone.
    /// </summary>
    public static WeaponBehavior knife;

    static Scenes()
    {
        // The static constructor runs before Load or knife is first used, so every later load,
        // including one finished by LoadSceneAsync, builds its scene.
        SceneManager.sceneLoaded += scene => Build(scene.buildIndex);
    }

    /// <summary>
    /// Loads the scene with this build index and runs its first frame.
    /// </summary>
    public static void Load(int index)
    {
        SceneManager.LoadScene(index);
        Runner.Frame();
    }

    static void Build(int index)
    {
        if (index == 2)
        {
            for (int i = 1; i <= 40; i++)
            {
                // Forty menu entries, Lock1 to Lock40, each given the level number it stands for.
                Add("Lock" + i).AddComponent<StoryUnLocked>().levels = i;
            }
        }
        else if (index == 3)
        {
            var cutScene = Add("CutScene").AddComponent<CutScene>();
            cutScene.uiCanvas = Add("UICanvas").AddComponent<Canvas>();
            cutScene.controllerCanvas = Add("ControllerCanvas").AddComponent<Canvas>();
        }
        else
        {
            BuildLevel();
        }
    }

    static void BuildLevel()
    {
        // The UI object must be named Canvas, because the click command sends button methods to
        // the object of that name.
        var canvas = Add("Canvas", "Canvas");
        var ui = canvas.AddComponent<UIScript>();
        ui.levelTimeText = Add("LevelTime", parent: canvas).AddComponent<Text>();
        ui.btn_pause = Add("BtnPause", parent: canvas);
        ui.dia_pause = Add("DiaPause", parent: canvas, active: false);
        ui.dia_success = Add("DiaSuccess", parent: canvas, active: false);
        ui.dia_failed = Add("DiaFailed", parent: canvas, active: false);
        ui.dia_cash = Add("DiaCash", parent: canvas);
        ui.dia_cash.transform.position = new Vector3(400, 700, 0);
        ui.dollarImage = Add("Dollar", parent: canvas);
        ui.dollarImage.transform.position = new Vector3(100, 100, 0);
        ui.fadePanel = Add("FadePanel", parent: canvas, active: false);
        ui.infoDia = Add("InfoDia", parent: canvas, active: false);
        // InfoText must stay the dialog's first child, since Status reads the Text of child 0.
        Add("InfoText", parent: ui.infoDia).AddComponent<Text>();
        ui.cashText = Add("CashText", parent: canvas).AddComponent<Text>();
        ui.loadingScreenBG = Add("LoadingBG", parent: canvas, active: false);
        ui.fillImage = Add("Fill", parent: ui.loadingScreenBG).AddComponent<Image>();

        var calvario = Add("Calvario", "Calvario");
        calvario.AddComponent<AdmobAds>();
        calvario.AddComponent<AdsCallingScript>();
        Add("GamePlaySound").AddComponent<AudioSource>();

        // Tagged Player so the enter command can find it and pass its Collider to the touched
        // object.
        var player = Trigger("Player", "Player");
        player.AddComponent<HaveKey>();
        // A child of the player, so killing Knife removes only the knife, while the static field
        // still points at its WeaponBehavior.
        var knifeObject = Add("Knife", parent: player);
        knife = knifeObject.AddComponent<WeaponBehavior>();
        knifeObject.AddComponent<MyKnife>();

        Add("Enemy1", "Enemy");
        Add("Enemy2", "Enemy");
        Add("Tank1", "Tank");
        var enemiesAndTanks = Add("EnemyAndTankManager").AddComponent<EnemyAndTankManager>();
        enemiesAndTanks.whatTag = "Enemy";
        enemiesAndTanks.tankTag = "Tank";
        var enemiesWithKey = Add("EnemyManagerWithKey").AddComponent<EnemyManagerWithKey>();
        enemiesWithKey.whatTag = "Enemy";
        enemiesWithKey.key = Trigger("Key", "Key");

        var hostage = Trigger("Hostage");
        hostage.AddComponent<Animator>();
        var girl = hostage.AddComponent<EnemyManagerForGirl>();
        girl.whatTag = "Enemy";
        girl.secCam = Add("SecurityCam");

        // Gate 1 drives Door1 and Door2, and gate 2 drives Door3; the tests change gateNumber to
        // check each group.
        var gate = Trigger("Gate").AddComponent<DoorsTankWar>();
        gate.gateNumber = 1;
        gate.gate1 = new[] { Add("Door1").AddComponent<Animator>(), Add("Door2").AddComponent<Animator>() };
        gate.gate2 = new[] { Add("Door3").AddComponent<Animator>() };

        Trigger("Briefcase").AddComponent<KeyPicked>();
        Add("Hint").AddComponent<GUIHide>().time = 3;
    }

    static GameObject Add(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        // The Transform.parent setter also adds the object to the parent's children, which Destroy
        // and Notify walk.
        go.transform.parent = parent?.transform;
        // Runs before any script is added, so turning an object off here calls no OnDisable; its
        // scripts stay unawoken until it is active in a frame.
        go.SetActive(active);
        return go;
    }

    // An object with a Collider, that the player can walk into.
    static GameObject Trigger(string name, string tag = "Untagged")
    {
        var go = Add(name, tag);
        // The enter command refuses objects without a Collider.
        go.AddComponent<Collider>();
        return go;
    }
}
