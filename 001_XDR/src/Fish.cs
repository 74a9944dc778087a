using SOLVEZO;
using UnityEngine;

//--------------------------
// 잡히는 물고기에 대한 정보
//--------------------------
public class Fish
{
    public _FISH_TYPE_MAST          m_fishTypeMaster;   // 물고기 TYPE 메스터 데이터 (인벤에 표기됨.)

    public _FISH_MAST               m_fishMaster = new _FISH_MAST();

    public int                      m_id;               // 낚인 어종의 id
    public float                    m_size;             // 낚인 어종의 크기
    public bool                     m_big;              // 낚인 어종의 BIG 여부
    public bool                     m_result;           // 성공번호 or 실패번호

    public SIZE                     m_sizeCat;          // 사이즈 분류 (S M L)

    public int                      m_nSizeGrade;       // UI에서 보여주는 사이즈 기준

    public float                    m_stamina;          // 물고기의 체력(실제 잡았을 때 무게( size : m_stamina = 1kg : 1 )
    public float                    m_tensionInitial;   // 낚인 물고기의 초기 저항력

    public enum SIZE : int
    {
        S = 1,
        M,
        L,
    };

    public Fish(){}
    public Fish( int id, float size, bool big, bool result, int sizeGrade )
    {
        Set( id, size, big, result, sizeGrade );
    }

    public void Set( int id, float size, bool big, bool result, int sizeGrade )
    {
        m_fishMaster        = FishData.GetMaster( id );

        m_fishTypeMaster    = FishData.GetTypeMaster( m_fishMaster.nFishType );
        m_id                = id;
        m_size              = size;
        m_big               = big;
        m_result            = result;
        m_nSizeGrade        = sizeGrade;

        if ( size < 40.0f )
        {
            m_sizeCat = SIZE.S;
        }
        else if ( size < 80 )
        {
            m_sizeCat = SIZE.M;
        }
        else
        {
            m_sizeCat = SIZE.L;
        }

        m_stamina           = size;
        m_tensionInitial    = size/2.7f;

        if(100.0f<m_tensionInitial)
        {
            m_tensionInitial = 100.0f;
        }
    }

    //-----------------
    // dbg 데이터 생성
    //-----------------
    public static Fish _DebugGetDummy()
    {
        Fish fishInfo = new Fish( FightingSystemConst.m_dbg_fishID, FightingSystemConst.m_dbg_fishSize, FightingSystemConst.m_dbg_fishBig, FightingSystemConst.m_dbg_fishResult, 1 );
        return fishInfo;
    }
}
