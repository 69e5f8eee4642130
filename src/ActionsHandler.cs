/*
 * Shows a per-team list of match events as localized text, with an icon for some of them. Start
 * empties every text slot and takes the slot capacity from the team 1 text array. AddAction then
 * fills the next free slot of the chosen team and counts it as used. For timed events it also
 * spawns a prefab at that slot's image position, under the team's parent. Once a team's slots are
 * full, later events for that team are dropped.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionsHandler : MonoBehaviour {

    /// <summary>
    /// The action type picks both the localization key and which entry of ActionPrefabs is spawned,
    /// if any.
    /// </summary>
    public enum ActionTypes
    {
        BENCH,
        CAPTAIN,
        SUBSTITUTED,
        ENTER_FIELD,
        YELLOW_CARD,
        RED_CARD,
        GOAL,



    }



    public Text[] actionsTextT1;
    public Text[] actionsTextT2;
    public RectTransform[] actionsImageT1;
    public RectTransform[] actionsImageT2;

    public Transform parentT1;
    public Transform parentT2;

    /// <summary>
    /// Index of the next free slot per team, which is also the number of slots already used.
    /// </summary>
    int _actionTeam1;
    int _actionTeam2;

    /// <summary>
    /// Capacity for both teams, so the team 2 arrays and both image arrays must be at least this
    /// long.
    /// </summary>
    int _maxActions;

    public GameObject[] ActionPrefabs;

    // Use this for initialization
    void Start () {
        _actionTeam1 = _actionTeam2 = 0;

        _maxActions = actionsTextT1.Length;

        // The loop indexes actionsTextT2 by team 1's length, so team 2 must have at least as many
        // text slots.
        for (int i =0; i < actionsTextT1.Length; i++)
        {
            actionsTextT1[i].text = string.Empty;
            actionsTextT2[i].text = string.Empty;

            
        }
    }

    


    /// <summary>
    /// Team 1 writes to the T1 arrays and any other team value goes to T2. minute is only shown for
    /// timed events: GOAL at minute 23 gives "23' " followed by the uppercased localized text.
    /// BENCH and CAPTAIN show no minute and spawn nothing.
    /// </summary>
    public void AddAction(int team, ActionTypes action,int minute)
    {
        Text actionText;

        RectTransform actionImage;

        Transform instanceImparent;
        if (team == 1)
        {
           
            // When every slot is taken the method returns before touching any UI, so extra events
            // are ignored rather than overwriting old ones.
            if (_actionTeam1 < _maxActions)
            {
                actionImage = actionsImageT1[_actionTeam1];
                actionText = actionsTextT1[_actionTeam1];

                instanceImparent = parentT1;
                _actionTeam1++;

                
            }
            else
            {
                return;
            }
        }
        else
        {
           
            if (_actionTeam2 < _maxActions)
            {
                actionImage = actionsImageT2[_actionTeam2];
                actionText = actionsTextT2[_actionTeam2];

                instanceImparent = parentT2;
                _actionTeam2++;

                

            }
            else
            {

                return;
            }
        }

        switch (action)
        {
            case ActionTypes.BENCH:
                actionText.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Suplente").ToUpper();
                break;
            case ActionTypes.CAPTAIN:
                actionText.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Capitan").ToUpper();
                break;

            case ActionTypes.SUBSTITUTED:
                actionText.text = minute.ToString() + "' " +
                                    Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Substituido").ToUpper();
                // Prefab index 0 serves both substitution cases, index 1 both cards and index 2
                // the goal, so ActionPrefabs needs at least three entries.
                Instantiate(ActionPrefabs[0],actionImage.transform.position, Quaternion.identity, instanceImparent);
                break;
            case ActionTypes.ENTER_FIELD:
                actionText.text = minute.ToString() + "' " +
                                    Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.EntrasAlCampo").ToUpper();
                Instantiate(ActionPrefabs[0], actionImage.transform.position, Quaternion.identity, instanceImparent);
                break;
            case ActionTypes.YELLOW_CARD:
                actionText.text = minute.ToString() + "' " +
                                    Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Amarilla").ToUpper();

                // The same card prefab is tinted per card, so it must carry an Image component.
                GameObject yellow = Instantiate(ActionPrefabs[1], actionImage.transform.position, Quaternion.identity, instanceImparent) as GameObject;
                yellow.GetComponent<Image>().color = Color.yellow;
                break;
            case ActionTypes.RED_CARD:
                actionText.text = minute.ToString() + "' " +
                                    Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Roja").ToUpper();

                GameObject red = Instantiate(ActionPrefabs[1], actionImage.transform.position, Quaternion.identity, instanceImparent) as GameObject;
                red.GetComponent<Image>().color = Color.red;
                break;
            case ActionTypes.GOAL:
                actionText.text = minute.ToString() + "' " +
                                    Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Gol").ToUpper();
                Instantiate(ActionPrefabs[2], actionImage.transform.position, Quaternion.identity, instanceImparent);
                break;

        }
    }
}
