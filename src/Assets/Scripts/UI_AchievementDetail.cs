/*
 * Holds the title and description labels of one achievement entry and has no behaviour of its own.
 */
using UnityEngine;

public class UI_AchievementDetail : MonoBehaviour
{
	public dfLabel _LabelTitleAchievement;
	public dfLabel _LabelDecsAchievement;
}
