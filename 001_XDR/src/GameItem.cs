/// <summary>
/// Pairs an item's master record with one owned instance and reads values from them: the ID comes
/// from the master, the sequence and equip slot from the instance, and stats through
/// ItemEnhancingData, which receives this whole object. Apart from GetMasterProperty, every
/// accessor dereferences its field without a null check, so both must be set before use.
/// </summary>
public class GameItem
{
    public _FISHING_ITEM_MAST m_itemMaster;
    public _FISHING_ITEM m_item;

    public void _DebugPrint()
    {
        ItemData._DebugPrint("none", m_itemMaster);
        ItemData._DebugPrint(m_item);
    }

    public long GetID()
    {
        return m_itemMaster.llItemId;
    }

    public long GetSeq()
    {
        return m_item.llItemSeq;
    }

    public ITEM_SLOT GetSlot()
    {
        return (ITEM_SLOT)m_item.nEqipSlot;
    }

    public ITEM_PET_TYPE GetPetType()
    {
        return (ITEM_PET_TYPE)m_itemMaster.nPetType;
    }

    public bool HasSlot()
    {
        // Any slot value other than NONE counts, even a raw number with no matching ITEM_SLOT
        // member.
        return !ITEM_SLOT.NONE.Equals(GetSlot());
    }

    public bool CanGwiSok()
    {
        // True only when ItemData allows it for this master ID and the instance is not locked.
        if (ItemData.CanGwiSok(m_itemMaster.llItemId) == false)
        {
            return false;
        }

        if (m_item.bLock)
        {
            return false;
        }

        return true;
    }

    public uint GetMasterProperty(ITEM_PROPERTY property)
    {
        // Returns 0 when the master record is missing, and value stays 0 for any property the
        // switch does not list.
        if (m_itemMaster == null)
        {
            return 0;
        }

        uint value = 0;

        switch (property) {
        case ITEM_PROPERTY.HP:					value = ItemEnhancingData.GetEnhancingHP(this);					break;
        case ITEM_PROPERTY.DEFAULT_DAMAGE:		value = ItemEnhancingData.GetEnhancingDefaultDamage(this);		break;
        case ITEM_PROPERTY.MISS_COUNT:			value = ItemEnhancingData.GetEnhancingMissCount(this);			break;
        case ITEM_PROPERTY.CRITICAL_DAMAGE:		value = ItemEnhancingData.GetEnhancingCriticalDamage(this);		break;
        case ITEM_PROPERTY.CRITICAL_CHANCE:		value = ItemEnhancingData.GetEnhancingCriticalChance(this);		break;
        case ITEM_PROPERTY.BIG_FISH_CHANCE:		value = ItemEnhancingData.GetEnhancingBigFishChance(this);		break;
        case ITEM_PROPERTY.FORTUNE:				value = ItemEnhancingData.GetEnhancingFortune(this);			break;
        case ITEM_PROPERTY.ADDITION_EXP:		value = ItemEnhancingData.GetEnhancingAdditionExp(this);		break;
        case ITEM_PROPERTY.MONEY_RATIO:			value = ItemEnhancingData.GetEnhancingMoneyRatio(this);			break;
        case ITEM_PROPERTY.STUN_CHANCE:			value = ItemEnhancingData.GetEnhancingStunChance(this);			break;
        case ITEM_PROPERTY.TIME_UP:				value = ItemEnhancingData.GetEnhancingTimeUp(this);				break;
        case ITEM_PROPERTY.POISON_CHANCE:		value = ItemEnhancingData.GetEnhancingPoisonChance(this);		break;
        case ITEM_PROPERTY.POISON_DAMAGE:		value = ItemEnhancingData.GetEnhancingPoisonDamage(this);		break;
        }

        return value;
    }
}
