/*
 * Builds the static per-mission tables: six MissonScores entries of caption strings and six
 * Properties entries of score bounds and result messages. Both are keyed 0 to 5 in the same order
 * as the Properties.MissonType values. Both dictionaries stay null until Init runs, so it must be
 * called before either is read. Init replaces both with fresh dictionaries, so calling it again
 * rebuilds them instead of failing on duplicate keys from Add.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Three display captions for one mission. The first two hold comparison captions such as "Distance
/// =&lt;", and the third holds the success text.
/// </summary>
public class MissonScores {
  public string message1;
  public string message2;
  public string message3;
}

public class ScoreManager
{
    /// <summary>
    /// Keyed by mission index 0 to 5, and each entry's missontype matches its key in enum order,
    /// from SoloRace at 0 to GroundRace at 5.
    /// </summary>
    public static Dictionary<int,Properties> levelManager;
    public static Dictionary<int, MissonScores> missonscores;

    public void Init()
	{
		levelManager = new Dictionary<int, Properties>();
        missonscores = new Dictionary<int, MissonScores>();
        // The trailing comments name the mission for each key, matching the levelManager entry
        // with the same key.
        missonscores.Add(0, new MissonScores { message1 = "Postion ==", message2 = "Position >=" ,message3="Mission Achived" });//solo
        missonscores.Add(1, new MissonScores { message1 = "Distance =<", message2 = "Distance >=",message3="Mission Achived" });//gangster
        missonscores.Add(2, new MissonScores { message1 = "Tennis ball ==", message2 = "Tennis ball ==" ,message3="Mission Achived" });//tennis
        missonscores.Add(3, new MissonScores { message1 = "Boxes ==", message2 = "Boxes ==",message3 = "Mission Achived" });//boxes
        missonscores.Add(4, new MissonScores { message1 = "Distance =<", message2 = "Distance >=" ,message3="Mission Achived"});//monsterchase
        missonscores.Add(5, new MissonScores { message1 = "No border touched", message2 = "Time <=",message3 = "Mission Achived" });//groundrace


		// The order of the bounds differs between entries. Entry 0 has MaxScore 1 and minScore 3,
		// while entries 2 and 3 have MaxScore 3 and minScore 2, so code reading them cannot assume
		// MaxScore is at least minScore.
		levelManager.Add (0, new Properties { missionachived =true,MaxScore = 1, minScore = 3,missonachivemessage="You won the race !",missonpassmessage="Mission Achived",missionfailmessage="Mission Failed",missionobjective = "Be the first in the race",missontype=Properties.MissonType.SoloRace});
		levelManager.Add (1, new Properties { missionachived =true,MaxScore = 26, minScore = 36,missonachivemessage="You have Chased the Jeep",missonpassmessage="Mission Achived",missionfailmessage="You have been out run !",missionobjective = "Try to follow the Jeep",missontype=Properties.MissonType.GangsterChase});
		levelManager.Add (2, new Properties { missionachived =true,MaxScore = 3, minScore = 2 ,missonachivemessage="You have transported the tennis balls ! ",missonpassmessage="Mission Achived",missionfailmessage="All Tennis balls have fallen",missionobjective = "Don't drop the tennis balls !",missontype=Properties.MissonType.Tennisballs});
		levelManager.Add (3, new Properties { missionachived =true,MaxScore = 3, minScore = 2,missonachivemessage="You have transported the Boxes ! ",missonpassmessage="Mission Achived",missionfailmessage="All Boxes have fallen",missionobjective = "Don't drop the Boxes !",missontype=Properties.MissonType.Boxes});
		levelManager.Add (4, new Properties { missionachived =true,MaxScore = 26, minScore = 36,missonachivemessage="You have Chased the Truck",missonpassmessage="Mission Achived",missionfailmessage="You have been out run !",missionobjective = "Try to follow the Truck",missontype=Properties.MissonType.MonsterChase});
		levelManager.Add (5, new Properties { missionachived =true,MaxScore =47, minScore =50 ,missonachivemessage="Misson Completed",missonpassmessage="Mission Achived",missionfailmessage="Mission Failed",missionobjective = "No Border Touch",missontype=Properties.MissonType.GroundRace});

	}
}
