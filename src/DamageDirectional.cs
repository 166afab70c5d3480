/*
 * Draws a fading, rotated indicator texture on screen for each recent damage source. AttackFrom
 * registers a source by its name, or resets the fade of an entry with that name. OnGUI then fades
 * each entry, rotates the texture around the screen centre toward the attack point and drops
 * entries whose alpha reaches zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DamageDirectional : MonoBehaviour {
  public Texture damageIndicatorTexture;
  public Transform m_target;
  public Color m_UI_Color;
  public Vector2 m_Size;

  public float m_Time_Show = 3.0f;

  /// <summary>
  /// One damage source; alpha starts at m_Time_Show and drops by deltaTime each frame, so an entry
  /// lasts about m_Time_Show seconds.
  /// </summary>
  protected class Sender {
    /// <summary>
    /// Used as a world-space point, because OnGUI subtracts the target position from it.
    /// </summary>
    public Vector3 m_Direction = Vector3.zero;
    public float DamageTime;
    public float alpha = 0.0f;
    public string m_From = string.Empty;
    public Sender(Vector3 DirectionAttack, float damageTime, float t_alpha, string from) {
      m_Direction = DirectionAttack;
      DamageTime = damageTime;
      alpha = t_alpha;
      m_From = from;
    }
  }

  protected List<Sender> m_Sender = new List<Sender>();
  protected int m_Frame = -1;

  public void OnGUI() {
    if (damageIndicatorTexture == null) {
      return;
    }
    // OnGUI runs for every layout and repaint event; lifetimes drop once per frame.
    bool newFrame = m_Frame != Time.frameCount;
    m_Frame = Time.frameCount;

    // Iterating backward keeps the remaining indices valid when an entry is removed mid-loop.
    for (int i = m_Sender.Count - 1; i > -1; i--) {
      if (m_Sender[i] == null) {
        m_Sender.Remove(m_Sender[i]);
      } else {
        if (m_Sender[i].alpha > 0.0f) {
          if (newFrame) m_Sender[i].alpha -= Time.deltaTime;
          Vector3 delta = m_Sender[i].m_Direction - m_target.position;
          delta.y = 0.0f;
          delta.Normalize();

          Vector3 camForward = Camera.main.transform.forward;
          Vector3 cross = Vector3.Cross(camForward, delta);
          // Rotation is (1 - dot - offset) * ±90 degrees. With an offset of 0, a source straight
          // ahead gives 0 and one directly to the side gives ±90.
          float angle = Vector3.Dot(camForward, delta) + ArrowAngleOffset;
          float direction;

          // The sign of the vertical cross component tells left from right, since the dot product
          // alone cannot.
          if (cross.y > 0.0f) {
            direction = (1 - angle) * 90;
          } else {
            direction = (1 - angle) * -90;
          }

          float height = Screen.height / 3;
          // GUI.matrix is restored after drawing so each entry's rotation does not stack onto the
          // next.
          Matrix4x4 matrixBackup = GUI.matrix;
          GUI.color = new Color(m_UI_Color.r, m_UI_Color.g, m_UI_Color.b, m_Sender[i].alpha);
          Vector2 pos = new Vector2((Screen.width / 2) - (damageIndicatorTexture.width / 2), Screen.height / 2 - height);

          Vector2 pivot = new Vector2(Screen.width / 2, Screen.height / 2);
          GUIUtility.RotateAroundPivot(direction, pivot);
          GUI.DrawTexture(new Rect(pos.x, pos.y, damageIndicatorTexture.width + m_Size.x, damageIndicatorTexture.height + m_Size.y), damageIndicatorTexture);
          GUI.matrix = matrixBackup;
        } else {
          m_Sender.Remove(m_Sender[i]);
        }
      }
    }
  }

  public float ArrowAngleOffset = -135.0f;

  public void AttackFrom(Vector3 dir, float fadespeed, string from) {
    Debug.Log("damageIndicatorTexture: " + damageIndicatorTexture);
    if (damageIndicatorTexture == null)
      return;
    {
      bool isNewSource = true;
      // Every entry with a matching name is refreshed, and a new one is added only when none
      // match.
      for (int i = 0; i < m_Sender.Count; i++) {
        if (m_Sender[i].m_From == from) {
          m_Sender[i].alpha = m_Time_Show;
          isNewSource = false;
        }
      }
      if (isNewSource) {
        m_Sender.Add(new Sender(dir, fadespeed, m_Time_Show, from));
      }
    }
  }
}
