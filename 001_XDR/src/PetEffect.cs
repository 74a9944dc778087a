/*
 * Plain data: an animation name, a play time, a sound name and an effect type.
 */
using UnityEngine;

public class PetEffect
{
    public string m_animationName;
    public float m_effectPlayTime;

    //pet 소리
    public string m_effetName;

    public PetEffectType m_effectType;
}
