/*
 * Level with no logic of its own; it passes when Level13Item raises its static PassLevel event
 * while the level is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level13 : LevelBase
{

    public Level13()
    {

    }

    private void OnEnable()
    {
        Level13Item.PassLevel += PassLevel;
    }

    private void OnDisable()
    {
        Level13Item.PassLevel -= PassLevel;
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
