/*
 * The formation window's view: three phalanxes for the player's heroes and three for mercenaries,
 * the enemy phalanx, and buttons to fight, reset and save the guild team.
 */
using System.Collections.Generic;
using UnityEngine;

public class Layout_FormationPanel : MonoBehaviour
{
	public UILabel txtPower, txtfight, txtExpeditionLimit, txtTeamNum, txtTimeCount;
	public AsynPhalanx firstPhalanx, secondPhalanx, thirdPhalanx;
	public AsynPhalanx firstMercenaryPhalanx, secondMercenaryPhalanx, thirdMercenaryPhalanx;
	public UIButton btnClose, btnWebClose, btnFight, btnResetTeam, btnGuildTeamSave;
	public UISprite imgFight, imgConfirm;
	/// <summary>
	/// The depths a menu button takes when it is selected and when it is not.
	/// </summary>
	public int btnMenuSeletedDepth, btnMenuUnselectDepth, offset;
	public UIScrollView uiScrollView;
	public List<UISprite> animationLight = new List<UISprite>();
	public Color hoverColor;
	public string offsetSpriteName;
	public Phalanx phalanxBtn, enemyPhalanx;
	public GameObject goTeamBtnParent, goTimeParent;
}
