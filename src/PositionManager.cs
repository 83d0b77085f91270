/*
 * Every frame until the game is over, ranks each unfinished car using its LapManager's comparison
 * with all cars and stores it in carOrder at that rank. It then updates the on-screen positions of
 * the player and three opponents, matched by tag. The player's rank is saved to PlayerPrefs under
 * "Position", and the player label is read back from there.
 */
using UnityEngine;
using UnityEngine.UI;

public class PositionManager : MonoBehaviour {

	public LapManager[] allCars;
	public LapManager[] carOrder;
	public int player_positon;
	public int op_John;
	public int op_Steve;
	public int op_Jack;
	public Text john_text,steve_text,jack_Text,player_text;
	// Use this for initialization
	public void Start () {
	
		// Start must run before Update writes into carOrder. The array is sized to allCars so that
		// ranks 1 to N map to indexes 0 to N-1.
		carOrder = new LapManager[allCars.Length];
		player_positon = 0;

	}

	 
	
	// Update is called once per frame
	public void Update () {

		if(Constants.Isgameover==false)
		{
		for(int i=0;i<allCars.Length;i++)
		{
			if(allCars[i].iscompleted==false)
			{

				// The result is treated as a 1-based rank, so subtracting 1 gives the slot: rank 2
				// goes into carOrder[1].
				int carPosition = allCars[i].CompareDistanceToOthers(allCars) - 1;
				carOrder[carPosition] = allCars[i];
					if(carOrder[carPosition].gameObject.tag =="Player")
					{
						player_positon =carPosition+1;
						PlayerPrefs.SetInt("Position",player_positon);
					}
					if(carOrder[carPosition].gameObject.tag =="Jack")
					{
						op_Jack =carPosition+1;
							jack_Text.text = "Jack :"+op_Jack.ToString()+"th";
					}
					if(carOrder[carPosition].gameObject.tag =="Steve")
					{
						op_Steve =carPosition+1;
						steve_text.text = "Steve :"+op_Steve.ToString()+"th";
					}
					if(carOrder[carPosition].gameObject.tag =="John")
					{
						op_John =carPosition+1;
						john_text.text = "John :"+op_John.ToString()+"th";
					}
			}
		}
			player_text.text = PlayerPrefs.GetInt("Position").ToString()+"th";
		}
	}

	public int ReturnPosition()
	{
		return player_positon;
	}
}
