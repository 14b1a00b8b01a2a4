/*
 * Tests the open-world level selection. World builds a scene with a GameStateManager, a
 * LevelSelectionWorld given two car prefabs and a MissionLoader zone with four objectives. Send
 * delivers trigger messages to the zone using the spawned player's collider. Entering the zone
 * offers the mission for the saved progress, and leaving it cancels the offer.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    static MissionLoader World()
    {
        PlayerPrefs.SetInt("CarID", 1);
        MissionLoader zone = null;
        Build(() =>
        {
            Scenes.Script<GameStateManager>("GSM", typeof(AudioSource));
            Scenes.Script<LevelSelectionWorld>("World").player = new[] { Car("Car0"), Car("Car1") };
            zone = Scenes.Script<MissionLoader>("Zone", typeof(MeshRenderer));
            zone.objectives = new[] { "o0", "o1", "o2", "o3" };
            zone.levelName = "Mission";
        });
        return zone;
    }

    static void Send(MissionLoader zone, string message)
    {
        // SendMessage calls the zone's trigger handler by name with the player's collider, so an
        // object tagged Player with a Collider must already exist.
        zone.SendMessage(message, GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>());
    }

    [Fact]
    public void WorldSpawnsTheCarAndTheZoneOffersTheCurrentMissionThenLoadsItsLevel()
    {
        // A progress of 4 makes the current mission index 3. Entering the zone must therefore save
        // EpisodeLevelIDOne as 3 and show objective "o3".
        PlayerPrefs.SetInt("EpisodeLevelNum1", 4);
        EngineHost.RegisterScene("Mission", () => Scenes.Script<LevelLoader>("Loader").LevelsForMissionL = Scenes.Objects<GameObject>("L", 5));
        MissionLoader zone = World();
        Assert.Equal("Car1(Clone)", GameObject.FindGameObjectWithTag("Player").name);
        Assert.True(Find<LevelSelectionWorld>().wholeLevel.activeSelf);

        Send(zone, "OnTriggerEnter");
        Assert.True(zone.panel.activeSelf);
        // Entering hides the zone's mesh and shows the panel, and the accept button must appear
        // between 2.9 and 3.1 s.
        Assert.False(zone.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(3, PlayerPrefs.GetInt("EpisodeLevelIDOne"));
        Seconds(2.9f);
        Assert.Equal("o3", zone.objectiveTextTyper.GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(zone.acceptButton.activeSelf);
        Seconds(0.2f);
        Assert.True(zone.acceptButton.activeSelf);

        // LoadLevel must save MissionL as 1, switch to "Mission" and activate mission level 3
        // there.
        zone.LoadLevel();
        Assert.Equal(1, PlayerPrefs.GetInt("MissionL"));
        Assert.Equal("Mission", Scene());
        Assert.True(Find<LevelLoader>().LevelsForMissionL[3].activeSelf);
    }

    [Fact]
    public void LeavingTheZoneCancelsTheAcceptButton()
    {
        MissionLoader zone = World();
        Send(zone, "OnTriggerEnter");
        // Leaving after one second must stop the accept button from appearing later, hide the
        // panel and show the mesh again.
        Seconds(1f);
        Send(zone, "OnTriggerExit");
        Seconds(3f);
        Assert.False(zone.acceptButton.activeSelf);
        Assert.False(zone.panel.activeSelf);
        Assert.True(zone.GetComponent<MeshRenderer>().enabled);
    }
}
