/*
 * Draws a battle unit's health bar, scaled horizontally by current HP over total HP and colored by
 * team. Enable and disable commands set a visibility flag that decides whether position updates
 * move the bar. Hiding pushes the bar to z -1000 rather than deactivating it, and every placement
 * adds the animator's top y offset.
 */
using UnityEngine;
using TMPro;

public class HeroBattleHealthBarView : HeroBattleHealthBarViewBase
{
    public SpriteRenderer	ValueSprite;
	public GameObject ValueBar;
    public GameObject Background;

    public TextMeshPro Level;

    bool isVisible;

    public override void LevelChanged(int arg1)
    {
        base.LevelChanged(arg1);
        if (Level != null)
        {
            Level.SetText("Lv." + arg1);
        }
    }

    public override void CurrentHPChanged(float arg1)
    {
        // HP at or below zero hides the bar through a command; otherwise the bar is shown unless
        // the hero is in the Death state.
        if (arg1 <= 0)
        {
            HeroBattle.Execute(new DisableHealthBarCommand());
        }
        else if (HeroBattle.State != HeroBattleState.Death)
        {
            HeroBattle.Execute(new EnableHealthBarCommand());
        }



        // A total below 1 becomes 1 to avoid dividing by zero, and HP is clamped to the total, so
        // 150 of 100 gives scale 1 and 30 of 120 gives 0.25.
        int totalHp = HeroBattle.GetTotalHP() <= 0 ? 1 : HeroBattle.GetTotalHP();
        arg1 = arg1 > totalHp ? totalHp : arg1;

        ValueBar.transform.localScale = new Vector3((arg1 * 1.0f / (totalHp) * 1.0f), 1, 1);

    }

    public override void AfterBind()
    {
        base.AfterBind();
        if (HeroBattle.IsTeam1)
        {
            ValueSprite.color = new Color32(0, 255, 33, 255);
        }
        else
        {
            ValueSprite.color = new Color32(255, 0, 0, 255);
        }
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void PositionViewChanged(Vector3 arg1)
    {
        // While hidden, moves are ignored, so the bar stays at z -1000 until
        // EnableHealthBarExecuted places it again.
        if (isVisible)
        {
            transform.localPosition = GetPosition(new Vector3(arg1.x, arg1.y, 0));
        }
    }

    public override void DisableHealthBarExecuted(DisableHealthBarCommand command)
    {
        isVisible = false;
        transform.localPosition = GetPosition(new Vector3(HeroBattle.PositionView.x, HeroBattle.PositionView.y, -1000));
    }
    public override void EnableHealthBarExecuted(EnableHealthBarCommand command)
    {
        isVisible = true;
        transform.localPosition = GetPosition(new Vector3(HeroBattle.PositionView.x,HeroBattle.PositionView.y,0));
    }
    Vector3 GetPosition(Vector3 arg1)
    {
        if (HeroBattle != null)
        {
            arg1 += new Vector3(0f, HeroBattle.MasterAnimatorData.TopPosition.y, 0);
        }
        return arg1;
    }

    public override void DestroyHealthBarExecuted(DestroyHealthBarCommand command)
    {
        if (gameObject != null)
        {
            Object.Destroy(gameObject);
        }
    }
}
