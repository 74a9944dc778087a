/*
 * Holds two plain data structs for a networked game round, with no behaviour beyond resetting and
 * copying fields. stNetGameInfo carries per-round bool flags and SecInt/SecFloat counters, and its
 * Init returns them to a starting state. stCachedUserInfo keeps a local snapshot of sixteen spec
 * values read from a NetUser. Both are structs, so each assignment or pass by value works on a
 * separate copy.
 */
using UnityEngine;

public struct stNetGameInfo
{
    public bool isSendCasting;
    public bool isReceivedCasting;
    public bool isNeedToSendLandingFail;
    public bool isNeedToSendLandingSuccess;
    public bool ShowSlotFighting;
    public bool isReceivedLanding;
	public bool isNeedToSendRetry;
    public bool isNeedToSendGetAllAquaCoin;
    /// <summary>
    /// SecInt and SecFloat fields take plain int and float literals here, as Init shows by
    /// assigning 0 and 0.0f directly.
    /// </summary>
    public SecInt nMissCnt;

    public SecInt nDefaultHP;
    public SecInt nFishTotalHP;
    public SecFloat fTotalDamage;
    public SecInt nAttackCount;
    public SecInt nBonusHPCount;
    /// <summary>
    /// Resets every field except ShowSlotFighting, which keeps whatever value it had before the
    /// call. Because this is a struct, Init must be called on the stored variable itself; calling
    /// it on a copy leaves the original unchanged.
    /// </summary>
    public void Init()
    {
        isSendCasting = false;
        isReceivedCasting = false;
        isNeedToSendLandingFail = false;
        isNeedToSendLandingSuccess = false;
        isReceivedLanding = false;
		isNeedToSendRetry = false;
        isNeedToSendGetAllAquaCoin = false;
        nMissCnt = 0;
        nDefaultHP = 0;
        nFishTotalHP = 0;
        fTotalDamage = 0.0f;
        nAttackCount = 0;
        nBonusHPCount = 0;
    }

    public void _DebugPrint()
    {
    }
}

/// <summary>
/// Snapshot of a user's spec values, kept apart from the NetUser it was read from; later changes to
/// that NetUser are not seen here until Set is called again.
/// </summary>
public struct stCachedUserInfo
{
      public SecInt m_specGongGyeokRyeok;			//공격력
      public SecInt m_specHoePi;					//회피율
      public SecInt m_specChiMyeongTa;				//치명타
      public SecInt m_specChiMyeongTaYul;			//치명타율
      public SecInt m_specDaeMulRyeok;				//대물력
      public SecInt m_specHaengUnRyeok;				//행운력
      public SecInt m_specStunChance;				//기절 확률 
      public SecInt m_specTimeUp;					// 해금 확률
      public SecInt m_specPoisonChance;				// 맹독 확률
      public SecInt m_specPoisonDamage;				// 맹독 데미지
      public SecInt m_specMachRareDo;               // 마하 레어도
      public SecInt m_specMachJamsu;                // 마하 잠수력
      public SecInt m_specMachSpeed;                // 마하 속도
      public SecInt m_specGongKyeokRyeokRate;       // 공격력 상승 마하 보너스 비율
      public SecInt m_specHeartAppearRate;          // 하트 등장 확률 인게임에서만 
      public SecInt m_specChiMyeongTaRate;          // 치명타율 상승 마하 보너스 비율

    /// <summary>
    /// Zeros all sixteen spec fields, the same set that Set fills.
    /// </summary>
    public void Init()
    {
        m_specGongGyeokRyeok = 0;	
        m_specHoePi = 0;				
        m_specChiMyeongTa = 0;				
        m_specChiMyeongTaYul = 0;	
	    m_specDaeMulRyeok = 0;		
        m_specHaengUnRyeok = 0;	
        m_specStunChance = 0;		
        m_specTimeUp = 0;				
        m_specPoisonChance = 0;		
        m_specPoisonDamage = 0;		
        m_specMachRareDo = 0;   
        m_specMachJamsu = 0;    
        m_specMachSpeed = 0; 
        m_specGongKyeokRyeokRate = 0;
        m_specHeartAppearRate = 0;
        m_specChiMyeongTaRate = 0;
    }

    /// <summary>
    /// Copies each of the sixteen spec fields one to one from userInfo with no conversion or
    /// checks. A field added to the struct must also be added here and in Init, or it keeps a stale
    /// value.
    /// </summary>
    public void Set(NetUser userInfo)
    {
        m_specGongGyeokRyeok = userInfo.m_specGongGyeokRyeok;	
        m_specHoePi = userInfo.m_specHoePi;					
        m_specChiMyeongTa = userInfo.m_specChiMyeongTa;				
        m_specChiMyeongTaYul = userInfo.m_specChiMyeongTaYul;	
	    m_specDaeMulRyeok = userInfo.m_specDaeMulRyeok;		
        m_specHaengUnRyeok = userInfo.m_specHaengUnRyeok;			
        m_specStunChance = userInfo.m_specStunChance ;		
        m_specTimeUp = userInfo.m_specTimeUp;				
        m_specPoisonChance = userInfo.m_specPoisonChance ;		
        m_specPoisonDamage = userInfo.m_specPoisonDamage ;		
        m_specMachRareDo = userInfo.m_specMachRareDo;                   
        m_specMachJamsu = userInfo.m_specMachJamsu;                      
        m_specMachSpeed = userInfo.m_specMachSpeed;
        m_specGongKyeokRyeokRate = userInfo.m_specGongKyeokRyeokRate;
        m_specHeartAppearRate = userInfo.m_specHeartAppearRate;
        m_specChiMyeongTaRate = userInfo.m_specChiMyeongTaRate;
    }

    public void _DebugPrint()
    {
    }
}
