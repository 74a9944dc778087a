/*
 * Debug harness for the NetFish network layer. Start registers it as a handler, OnNetMessages
 * reacts to incoming messages, and OnGUI draws a grid of buttons for login, lobby, friend and
 * disconnect calls. SendPacket forwards the message held in m_packetHolder to the NetFish send
 * method that matches its exact runtime type. Any other type goes to a lobby relay through the
 * Caramel controller. m_packetHolder must be assigned before a message arrives or SendPacket runs,
 * because both read it directly.
 */
using UnityEngine;
using XDR;

public class CaramelTest : NetFishHandler
{
    public PacketHolder m_packetHolder = null;
    /// <summary>
    /// Copied into NetFish just before each login; defaults to 10.
    /// </summary>
    public int m_lobbyType = 10;

    /// <summary>
    /// Scans every message in the batch and returns true whatever it contains.
    /// </summary>
    public override bool OnNetMessages(IMessage[] messages)
    {
        foreach ( IMessage message in messages )
        {
            // For a message with this ID, a SetCharacterInfo request object is created on the
            // packet holder if none exists yet; an existing one is left unchanged.
            if (message.GetID() == 96287530)
            {
                if (m_packetHolder.SetCharacterInfo == null)
                {
                    m_packetHolder.SetCharacterInfo = new CYLERIX_FISHING_SetCharacterInfoToS();
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Nothing is sent while NetFish reports no connection.
    /// </summary>
    private void SendPacket()
    {
        if (NetFish.instance.IsConnected())
        {
            // The comparison uses exact types, so a subclass of a listed message type falls
            // through to the relay branch.
            if (typeof(CYLERIX_LBBY_SelectCharInfoToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_SelectCharInfo((CYLERIX_LBBY_SelectCharInfoToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_BuyItemToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_BuyItem((CYLERIX_FISHING_BuyItemToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_EXIT_FisheryInfoToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_EXIT_FisheryInfo((CYLERIX_FISHING_EXIT_FisheryInfoToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_GAME_CastingToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_GAME_Casting((CYLERIX_FISHING_GAME_CastingToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_GAME_LandingToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_GAME_Landing((CYLERIX_FISHING_GAME_LandingToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_Enter_FisheryInfoToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_Enter_FisheryInfo((CYLERIX_FISHING_Enter_FisheryInfoToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_MoveShopToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_MoveShop((CYLERIX_FISHING_MoveShopToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_MoveAcuariumToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_MoveAcuarium((CYLERIX_FISHING_MoveAcuariumToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_MoveGameMainToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_MoveGameMain((CYLERIX_FISHING_MoveGameMainToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_MoveQuestAchieveMainToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_MoveQuestAchieveMain((CYLERIX_FISHING_MoveQuestAchieveMainToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_RELEASE_FishToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_RELEASE_Fish((CYLERIX_FISHING_RELEASE_FishToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_SaleFishToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_SaleFish((CYLERIX_FISHING_SaleFishToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_SaleItemToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_SaleItem((CYLERIX_FISHING_SaleItemToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_SetCharacterInfoToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_SetCharacterInfo((CYLERIX_FISHING_SetCharacterInfoToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_SetItemSlotToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_SetItemSlot((CYLERIX_FISHING_SetItemSlotToS)m_packetHolder.Message);
            }
            else if (typeof(CYLERIX_FISHING_TutorialFinishToS) == m_packetHolder.Message.GetType())
            {
                NetFish.instance.Send_TutorialFinish((CYLERIX_FISHING_TutorialFinishToS)m_packetHolder.Message);
            }
            else
            {
                // Unmatched messages are wrapped in a one-element array for the lobby relay.
                Caramel.instance.controller.XLobbyRelay(new IMessage[] { m_packetHolder.Message });
            }
        }
        else
        {
        }
    }


    void LogUpdate()
    {
    }

    void LogOnGUI()
    {
    }

    void Start()
    {
        // Registers this component in NetFish's handler list at scene start.
        NetFish.instance.HandlerAdd(this);
    }



    void Update()
    {
        LogUpdate();
    }

    void OnGUI()
    {
        LogOnGUI();


        // Buttons sit in a grid: column c and row r give x = originX + c * offsetX and y = originY
        // + r * offsetY. Column 3, row 1 lands at x = 10 + 390 = 400 and y = 5 + 30 = 35.
        float originX = 10;
        float originY = 5;
        float offsetX = 130;
        float offsetY = 30;
        float width = 120;
        float height = 24;

        // This button spells out 120 by 24, which equals width and height, so it lines up with the
        // rest of the grid.
        if (GUI.Button(new Rect(originX + 0 * offsetX, originY + 0 * offsetY, 120, 24), "Login"))
        {

            // The lobby type is set before DoLogin so the login uses this component's value.
            NetFish.instance.m_lobbyType = m_lobbyType;
            NetFish.instance.DoLogin();

        }

        if (GUI.Button(new Rect(originX + 1 * offsetX, originY + 0 * offsetY, width, height), "Logoff"))
        {
            NetFish.instance.DoLogoff();
        }
        if (GUI.Button(new Rect(originX + 2 * offsetX, originY + 0 * offsetY, width, height), "LobbyList"))
        {
            NetFish.instance.DoLobbyList(11);
        }
        if (GUI.Button(new Rect(originX + 3 * offsetX, originY + 0 * offsetY, width, height), "LobbyJoin"))
        {
            NetFish.instance.DoLobbyJoin(0);
        }
        if (GUI.Button(new Rect(originX + 0 * offsetX, originY + 1 * offsetY, width, height), "TryAutoLogin"))
        {
            Caramel.instance.controller.TryAutoLogin();
        }
        if (GUI.Button(new Rect(originX + 1 * offsetX, originY + 1 * offsetY, width, height), "FriendList"))
        {
            NetFish.instance.DoFriendList();
        }
        if (GUI.Button(new Rect(originX + 2 * offsetX, originY + 1 * offsetY, width, height), "Disconnect"))
        {
            NetFish.instance.DoDisconnect();
        }
        // Info only checks whether a user and a joined lobby exist on the Caramel instance.
        if (GUI.Button(new Rect(originX + 3 * offsetX, originY + 1 * offsetY, width, height), "Info"))
        {
            if (null != Caramel.instance.user)
            { 

            } 

            if (null != Caramel.instance.joinedLobby)
            {

            }

        }
    }
}
