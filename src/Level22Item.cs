/*
 * Tracks a fighter's hit points, starting at 100, and mirrors them in an Image fill bar. Methods
 * let one fighter strike another, heal itself, or heal both sides. A coroutine repeats strikes
 * every half second until either side falls below zero. Outcomes go out through two static events
 * shared by every instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level22Item : MonoBehaviour {
    public Image ItemHp;
    public float CurrentHp;
    public static Action SuccessLevel;
    public static Action FailLevel;

    // Use this for initialization
    void Start() {
        CurrentHp = 100;
    }

    public void AttackByHand(Level22Item other) {
        // Each strike costs the attacker 1 point and the target 3. The fill is HP/100, so 97 HP
        // shows as 0.97.
        CurrentHp -= 1;
        other.CurrentHp -= 3;
        ItemHp.fillAmount = CurrentHp / 100;
        other.ItemHp.fillAmount = other.CurrentHp / 100;
    }

    public void AutoGuard() {
        if (CurrentHp < 100) {
            CurrentHp += 1;
            ItemHp.fillAmount = CurrentHp / 100;
        }
    }

    /// <summary>
    /// Heals each side by 1 point while it is below 100. SuccessLevel fires on every call while the
    /// other side is at 100 or more, not just the first time.
    /// </summary>
    public void AutoCoax(Level22Item other) {
        if (CurrentHp < 100) {
            CurrentHp += 1;
            ItemHp.fillAmount = CurrentHp / 100;
        }
        if (other.CurrentHp < 100) {
            other.CurrentHp += 1;
            other.ItemHp.fillAmount = other.CurrentHp / 100;
        }

        if (other.CurrentHp >= 100) {
            if (SuccessLevel != null) {
                SuccessLevel();
            }

        }
    }

    public void Attack(Level22Item other) {
        StartCoroutine(StartAttack(other));
    }

    private IEnumerator StartAttack(Level22Item other) {
        bool start = true;
        // The check runs after the half-second wait, so HP must actually drop below zero (for
        // example, the target going from 2 to -1) before FailLevel fires and the loop ends.
        while (start) {
            CurrentHp -= 1;
            other.CurrentHp -= 3;
            ItemHp.fillAmount = CurrentHp / 100;
            other.ItemHp.fillAmount = other.CurrentHp / 100;
            yield return new WaitForSeconds(0.5f);
            if (other.CurrentHp < 0 || CurrentHp < 0) {
                start = false;
                if (FailLevel != null) {
                    FailLevel();
                }

            }

        }
    }
}
