/*
 * Base component shared by the pet kinds, holding their common state: name, slot, owner flags,
 * cameras and update and touch switches. Subclasses override the virtual SetActivity, Release and
 * EnableUpdate to drive their own animation and state. SetPosition and SetDirection are concrete
 * and place and turn the pet relative to the player. Fields such as m_isAlreadySendToServerGet and
 * m_timeSendToServerGet live here but are read and written by subclasses.
 */
using UnityEngine;

public class Pet : MonoBehaviour
{
	/// <summary>
	/// Subclasses use this in two ways: raycast hits are matched against it as a GameObject name,
	/// and sound clip names are built by appending suffixes such as "_touch" to it.
	/// </summary>
	public string m_name;
	public bool m_isFriendPet;
	public bool m_isGamePlayMode;
	public Camera m_mainCamera;
	public Camera m_guiCamera;
	
	public PetType m_petType = PetType.None;
	public bool m_isSelected;
	/// <summary>
	/// Touch checks in subclasses compare this so that a pet with the same name in another slot
	/// does not answer this pet's touch.
	/// </summary>
	public ITEM_SLOT m_itemSlot = ITEM_SLOT.PET_1;
	
	/// <summary>
	/// Set once a collect request has gone out; together with m_timeSendToServerGet it lets a
	/// subclass ignore repeat touches for 5 seconds.
	/// </summary>
	public bool m_isAlreadySendToServerGet = false;
	public float m_timeSendToServerGet = 0.0f;
	
	public bool m_isEnableUpdate = true;
	public bool m_isEnableTouch = true;
	public GameObject m_markRoot;
	
	
	public void SetType(PetType type)
	{
		m_petType = type;
	}
	/// <summary>
	/// This hides the inherited object.GetType, so a call through a Pet reference returns the
	/// stored PetType, not a System.Type.
	/// </summary>
	public PetType GetType()
	{
		return m_petType;
	}
	
	public void SetFriendPet(bool isFriendPet)
	{
		m_isFriendPet = isFriendPet;
	}
	public bool GetFriendPet()
	{
		return m_isFriendPet;
	}
	
	public void SetCamera(Camera mainCamera, Camera guiCamera)
	{
		m_mainCamera = mainCamera;
		m_guiCamera = guiCamera;
	}

	public void SetEnableUpdate(bool enable)
	{
		m_isEnableUpdate = enable;
	}

	// Interface Function
	public virtual void Release()
	{
		
	}	
	
	public virtual void SetActivity(PetActivityType activity, ActivityData data)
	{		
	}
	
	public virtual void EnableUpdate(bool enable)
	{
	}
	
	/// <summary>
	/// Reparents the pet, then offsets it from the player's world position by posType; e.g. LeftTop
	/// with the player at (0,0,0) gives (-0.467, 0.97, -0.42). MainLeftBottom and MainRightBottom
	/// add no offset, which leaves the pet on the player's position.
	/// </summary>
	public virtual void SetPosition(GameObject parent, GameObject player, PetPosition posType)
	{
		// 부모 지정하기
		transform.parent = parent.transform;
		// 위치 지정하기
		Vector3		pos = player.transform.position;
		
		// 플레이어 기준 x = +- 0.467f, y = 0.97f, z = -0.42f
		// 펫 간의 기준 x = 0.3f
		float playerOffset_x = 0.467f;
		float playerOffset_y = 0.97f;
		float playerOffset_z = 0.42f;
		
		float petOffset_x = 0.30f;
		
		float		offset_x = 0.20f;
		float		offset_y = 0.15f;
		
		float		value_x = 0.467f;
		
		switch(posType)
		{
		case PetPosition.LeftTop:
			pos.x -= playerOffset_x;
			pos.y += playerOffset_y;
			pos.z -= playerOffset_z;
			break;
		case PetPosition.RightTop:
			pos.x += petOffset_x;
			pos.y += playerOffset_y;
			pos.z -= playerOffset_z;
			break;
		case PetPosition.LeftBottom:
			pos.x -= playerOffset_x;
			pos.z -= playerOffset_z;
			break;
		case PetPosition.RightBottom:
			pos.x += playerOffset_x;
			pos.z -= playerOffset_z;
			break;
		case PetPosition.InFishery:
			pos.x -= 0.542f;
			pos.y += 1.080f;
			pos.z -= 0.508f;
			break;
		case PetPosition.EquipMode:
			pos.x += 0.45f;
			pos.y += playerOffset_y;
			pos.z -= playerOffset_z;
			break;
		case PetPosition.CharacterSelect_Girl_LeftTop:			
			pos.x -= 0.4f;
			pos.y += playerOffset_y;
			pos.z -= playerOffset_z;
			break;
		case PetPosition.CharacterSelect_Girl_RightTop:
			pos.x += 0.4f;
			pos.y += playerOffset_y;
			pos.z -= playerOffset_z;
			break;
		case PetPosition.CharacterSelect_Boy_LeftTop:
			pos.x -= playerOffset_x;
			pos.y += playerOffset_y;
			pos.z -= playerOffset_z;
			break;
		case PetPosition.CharacterSelect_Boy_RightTop:
			pos.x += playerOffset_x;
			pos.y += playerOffset_y;
			pos.z -= playerOffset_z;
			break;
		case PetPosition.EquipModeSecondPet:
			pos.x -= offset_x;
			pos.y += playerOffset_y;
			pos.z -= playerOffset_z;
			break;
		case PetPosition.MainLeftTop:
			pos.x -= offset_y;
			pos.y += playerOffset_y;
			pos.z -= playerOffset_z;
			break;		
		case PetPosition.MainRightTop:
			pos.x += value_x;
			pos.y += playerOffset_y;
			pos.z -= playerOffset_z;
			break;			
		case PetPosition.MainLeftBottom:
			break;

		case PetPosition.MainRightBottom:
			break;
		}
		
		// World position is assigned after reparenting, so the result holds whatever the new
		// parent's transform is.
		transform.position = pos;
	}
	
	/// <summary>
	/// Only the Y angle is chosen: Foward gives 0 degrees and any other value gives 180; X and Z
	/// are reset to zero.
	/// </summary>
	public virtual void SetDirection(PetDirection dirType)
	{
		// 방향 지정하기
		Vector3 dir = Vector3.zero;
		
		if(dirType == PetDirection.Foward)
			dir.y = 0.0f;
		else
			dir.y = 180.0f;
		
		transform.localEulerAngles = dir;
	}
}
