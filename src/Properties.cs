/*
 * Plain data holder for one mission's type, score bounds and result texts; ScoreManager.Init
 * creates one for each mission index.
 */
using UnityEngine;

public class Properties {
    public enum MissonType {
        SoloRace,
        GangsterChase,
        Tennisballs,
        Boxes,
        MonsterChase,
        GroundRace,
    }

    public bool missionachived;
    public double MaxScore;
	public double minScore;
	public string missonachivemessage ;
	public string missonpassmessage ;
	public string missionfailmessage ;
	public string missionobjective ;
	public MissonType missontype ;

}
