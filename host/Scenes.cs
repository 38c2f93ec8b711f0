// Builds the game's three scenes in code: the objects a Unity scene file would hold (named
// placeholders, no art) and their Inspector wiring. A reference field with no value set here is wired
// to the scene's object of the same name.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Register("MainMenu", () => Make("MainMenu").AddComponent<MainMenu>());
        Register("Garage", Garage);
        Register("Scene_1", Level);
    }

    static void Register(string sceneName, Action build)
    {
        SceneManager.Register(sceneName, () =>
        {
            build();
            foreach (var behaviour in PlayerLoop.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()))
                Wire(behaviour);
        });
    }

    static void Wire(MonoBehaviour behaviour)
    {
        foreach (var field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var named = Commands.Find(field.Name);
            if (named == null || field.GetValue(behaviour) != null)
                continue;
            if (field.FieldType == typeof(GameObject))
                field.SetValue(behaviour, named);
            else if (field.FieldType.IsSubclassOf(typeof(Component)))
                field.SetValue(behaviour, named.GetComponent(field.FieldType));
        }
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.SetParent(parent?.transform);
        made.SetActive(active);
        return made;
    }

    static GameObject[] Many(string prefix, int count, GameObject parent, bool active)
    {
        return Enumerable.Range(0, count).Select(i => Make(prefix + i, parent, active)).ToArray();
    }

    static GameObject Trigger(string name, string tag, GameObject parent = null, bool active = true)
    {
        var trigger = Make(name, parent, active, tag);
        trigger.AddComponent<BoxCollider>();
        return trigger;
    }

    static GameObject At(GameObject placed, float x, float z, float yaw = 0f)
    {
        placed.transform.position = new Vector3(x, 0f, z);
        placed.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
        return placed;
    }

    static void Garage()
    {
        Make("MainMenu");
        var selection = Make("CarSelection", active: false);
        var settings = Make("Settings", active: false);
        Make("SelectBtn", selection);
        foreach (var name in new[] { "MusicOff", "FxOff", "B" })
            Make(name, settings);
        foreach (var name in new[] { "MusicOn", "FxOn", "T", "J", "S" })
            Make(name, settings, false);
        foreach (var name in new[] { "LoadingPanel", "N2", "NetWorkError" })
            Make(name, active: false);
        Make("Music");
        Make("Click");
        Make("coins").AddComponent<Text>();

        var garage = Make("Garage").AddComponent<GarageScript>();
        garage.cars = Many("Car", 7, null, false);
        garage.cars[0].SetActive(true);
        garage.BusNames = garage.cars.Select((car, i) => Make("BusName" + i, car)).ToArray();
        garage.buy = Many("Buy", 7, selection, false);

        var ads = Make("InitializeAds").AddComponent<InitializeAdsManager>();
        ads.myHeyzapPublisherID = "HEYZAP_PUBLISHER_ID";
        ads.myAdmobAppID = "ADMOB_APP_ID";
        ads.myAdmobBannerID = "ADMOB_BANNER_ID";
        ads.myAdmobRectBannerID = "ADMOB_RECT_BANNER_ID";
        ads.myAdmobIntersID = "ADMOB_INTERSTITIAL_ID";
        ads.UsingTopLeftBanner = ads.UsingBottomLeftBanner = true;
        ads.UsingTopLeftMediumRect = ads.UsingBottomRightMediumRect = true;
    }

    static void Level()
    {
        var canvas = Make("Canvas");
        canvas.AddComponent<RCC_DashboardInputs>();
        foreach (var name in new[] { "PausePanel", "LoadingPanel", "DestroyPanel", "CheckPanel", "RacePanel", "Count1", "Count2", "Count3", "Go", "FailPanel", "WinPanel", "LoosePanel", "LooseMainPanel", "RaceFailPanel", "RaceWinPanel", "WrongDirection", "Lap2", "Lap3", "FinishLap", "DoomText", "FlashPanel" })
            Make(name, canvas, false);
        Make("timer", Make("DestructionTime", canvas, false)).AddComponent<Text>();
        Make("HitScore", canvas).AddComponent<Text>();
        var needles = Many("Needle", 7, canvas, true);
        var onScreen = new[] { "GasButton", "BrakeButton", "SteerButton" }.Select(name => Make(name, canvas).AddComponent<Button>()).ToArray();
        Make("EnterExitButton", canvas).AddComponent<BCG_UIInteractionButton>();
        foreach (var name in new[] { "Music", "Click", "Mirror", "Wheel" })
            Make(name);
        foreach (var name in new[] { "RaceCamera1", "RaceCamera2", "RaceCamera3" })
            Make(name, active: false);
        At(Make("FreeModePosition"), 50f, -50f, 45f);
        At(Make("RacePosition"), 200f, 0f, 90f);
        At(Make("DestroyPoint"), -200f, 0f, 180f);
        At(Make("CheckPoint1"), 0f, 300f);
        At(Make("CheckPoint2"), 100f, 400f, 90f);
        At(Make("CheckPoint3"), 200f, 500f, 270f);

        var checkPointLevel = Make("CheckPointLevel", active: false);
        var stages = Enumerable.Range(1, 3).Select(i => Make("CheckPointLevel" + i, checkPointLevel, i == 1)).ToArray();
        var check1 = Trigger("Check1", "Check1", stages[0], false);
        var point2 = Trigger("Point2", "Untagged", stages[0], false);
        point2.AddComponent<CheckPoint>().NextPoint = check1;
        Trigger("Point1", "Untagged", stages[0]).AddComponent<CheckPoint>().NextPoint = point2;
        var check2 = Trigger("Check2", "Check2", stages[1], false);
        var next2 = Trigger("Next2", "Untagged", stages[1], false);
        next2.AddComponent<NextPoint>().NextPoint1 = check2;
        Trigger("Next1", "Untagged", stages[1]).AddComponent<NextPoint>().NextPoint1 = next2;
        Trigger("Check3", "Check3", stages[2]);

        var cars = Many("Car", 7, null, false);
        var cameras = new GameObject[cars.Length];
        var backLights = new GameObject[cars.Length];
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].tag = "Player";
            cars[i].AddComponent<Rigidbody>();
            cars[i].AddComponent<BoxCollider>();
            cars[i].AddComponent<RCC_CarControllerV3>();
            cars[i].AddComponent<GameControl>();
            cameras[i] = Make("CarCam" + i, cars[i]);
            backLights[i] = Make("BackLight" + i, cars[i], false);
        }
        var opponents = Enumerable.Range(1, 4).Select(i => Trigger("Opponent" + i, "Oppo" + i)).ToArray();
        foreach (var opponent in opponents)
            opponent.AddComponent<RCC_AICarController>().enabled = false;

        Trigger("DestroyZone", "Destroy");
        Trigger("CheckModeZone", "CheckMode");
        Trigger("RaceZone", "Race");
        Trigger("FailZone", "Fail");
        Trigger("RaceFailZone", "RaceFail");
        Trigger("LapZone", "Lap");
        Trigger("Doom", "Doom");
        var endPoint = Trigger("RaceEndPoint", "RaceWinning");
        endPoint.AddComponent<RacingScript>().EndPoint = endPoint;

        var area = Make("DestroyArea", active: false);
        var crates = Enumerable.Range(1, 3).Select(i => Trigger("Crate" + i, "HitCrate", area, i == 1)).ToArray();
        for (int i = 0; i < crates.Length; i++)
        {
            crates[i].AddComponent<MeshRenderer>();
            crates[i].AddComponent<CratesActive>().NewCrate = crates[(i + 1) % crates.Length];
        }

        Make("Tyre").AddComponent<parenttyre>().SetParentTyre = Commands.Find("Wheel");
        Make("EnterExitManager").AddComponent<BCG_EnterExitManager>().BCGCharacterPlayer = Make("Character");

        var zones = Make("BrakeZones").AddComponent<RCC_AIBrakeZonesContainer>();
        for (int i = 1; i <= 2; i++)
        {
            var zone = At(Make("BrakeZone" + i, zones.gameObject), 40f * i, 100f * i, 90f * (i - 1));
            zone.AddComponent<RCC_AIBrakeZone>().targetSpeed = 60f - 20f * i;
            zone.AddComponent<BoxCollider>().size = new Vector3(8f, 2f, 10f * i);
            zones.brakeZones.Add(zone.transform);
        }

        var manager = Make("LevelManager").AddComponent<LevelManager>();
        manager.Needles = needles;
        manager.Cars = cars;
        manager.OppoCars = opponents;
        manager.CarsCams = cameras;
        manager.BackLights = backLights;
        manager.onScreen = onScreen;
        manager.AllCars = cars.Select(car => car.GetComponent<RCC_CarControllerV3>()).ToArray();
    }
}
