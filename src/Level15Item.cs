/*
 * Moves an object that falls and jumps once the parent Level15 has started: each left click gives
 * an upward kick and a steady pull brings it back down. Trigger contacts call one of three
 * instance callbacks: one for "home", one for "wall", and one for anything else.
 */
using System;
using UnityEngine;

public class Level15Item : MonoBehaviour {
    public Level15 level15;
    public Action Success;

    public Action Fail01;
    public Action Fail02;

    private float index = 0;
    void Start() {
        level15 = GetComponentInParent<Level15>();
    }

    void Update() {
        if (!level15.IsStart) {
            return;
        }
        if (Input.GetMouseButtonDown(0)) {
            // index acts as a downward speed applied per frame, not scaled by time: -1 moves the
            // object up 0.5, then each frame adds 0.08 until index is at least 3, which caps the
            // fall at about 1.5 per frame.
            index = -1f;
        }

        transform.position = transform.position + new Vector3(0, -index * 0.5f, 0);
        if (index < 3) {
            index = index + 0.08f;
        }
    }

    void OnCollisionEnter2D(Collision2D coll) {
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.name.Equals("home")) {
            if (Success != null) {
                Success();
            }
        } else if (other.name.Equals("wall")) {
            if (Fail01 != null) {
                Fail01();
            }
        } else {
            if (Fail02 != null) {
                Fail02();
            }
        }
    }
}
