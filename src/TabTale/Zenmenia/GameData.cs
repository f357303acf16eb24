/*
 * Holds one shared table of game configuration plus a little session state: animation descriptors,
 * animation-to-sound lookups, dress color palettes, star costs and rewards, store slots, saved
 * item counts, scene names and progress, a pending phone message, rate-us gating and per-role
 * design data. Instance creates the object on first use, but most lookup dictionaries stay null
 * until Init runs, so calling a getter before Init throws. Set recordStateModel before Init,
 * because Init reads and writes the saved item counts through it. Item counts are stored as a JSON
 * array of "key,value" strings and saved again after each change.
 */
#region -- Import

using UnityEngine;
using System.Collections.Generic;
using LitJson;
using P31;
using ZenmeNia;

#endregion


namespace TabTale.Zenmenia
{
    public class GameData
    {
        // Animation Data
        // Basic
        public CCAnimationData CA_Basic_Pose_01 = new CCAnimationData("pose01", "2.01", WrapMode.Once);
        public CCAnimationData CA_Basic_Pose_02 = new CCAnimationData("pose02", "2.02", WrapMode.Once);
        public CCAnimationData CA_Basic_Pose_03 = new CCAnimationData("pose03", "2.03", WrapMode.Once);
        public CCAnimationData CA_Basic_Pose_04 = new CCAnimationData("pose04", "2.04", WrapMode.Once);

        /// <summary>
        /// The standby clips pass the shared idle audio constant instead of a numbered sound
        /// string.
        /// </summary>
        public CCAnimationData CA_Basic_Standby = new CCAnimationData("standby", Audio.animation_idle);
        public CCAnimationData CA_Basic_Standby_01 = new CCAnimationData("standby_01", Audio.animation_idle);
        public CCAnimationData CA_Basic_Standby_02 = new CCAnimationData("standby_02", "2.08", WrapMode.Once);

        /// <summary>
        /// All three hit reactions pass the same "2.01" sound argument as the first pose.
        /// </summary>
        public CCAnimationData CA_Hit_Head = new CCAnimationData("hit_head", "2.01");
        public CCAnimationData CA_Hit_Foot_L = new CCAnimationData("hit_foot_l", "2.01");
        public CCAnimationData CA_Hit_Foot_R = new CCAnimationData("hit_foot_r", "2.01");

        public CCAnimationData CA_Touch = new CCAnimationData("touch", "2.02");

        /// <summary>
        /// The three walk variants loop and share the walk audio constant. Only the clip name
        /// differs.
        /// </summary>
        public CCAnimationData CA_Walk = new CCAnimationData("walk", Audio.animation_walk, WrapMode.Loop);
        public CCAnimationData CA_Walk_Wan = new CCAnimationData("walk_wan", Audio.animation_walk, WrapMode.Loop);
        public CCAnimationData CA_Walk_Ti = new CCAnimationData("walk_ti", Audio.animation_walk, WrapMode.Loop);

        // Dress
        public CCAnimationData CA_Dress_Look_Up = new CCAnimationData("dress_clothes", "2.05");
        public CCAnimationData CA_Dress_Look_Bottom = new CCAnimationData("dress_shoes", "2.06");

        // Personal
        public CCAnimationData CA_Personal_OutRoom = new CCAnimationData("changedress_outroom", "2.16");
        /// <summary>
        /// Only the clip name is passed, with no sound or wrap mode.
        /// </summary>
        public CCAnimationData CA_Personal_InRoom_Start = new CCAnimationData("changedress_inroom_start");
        public CCAnimationData CA_Personal_InRoom = new CCAnimationData("changedress_inroom", "2.17");
        /// <summary>
        /// Uses a different clip from CA_Personal_InRoom but passes the same "2.17" sound argument.
        /// </summary>
        public CCAnimationData CA_Personal_InRoom_WithOutRotate = new CCAnimationData("Trying_on_02", "2.17");

        public CCAnimationData CA_Personal_Prop01 = new CCAnimationData("personal_prop_01", "2.18");
        public CCAnimationData CA_Personal_Prop02 = new CCAnimationData("personal_prop_02", "2.19");
        public CCAnimationData CA_Personal_Prop03 = new CCAnimationData("personal_prop_03", "2.20");
        public CCAnimationData CA_Personal_Prop04 = new CCAnimationData("personal_prop_04", "2.21");
        public CCAnimationData CA_Personal_Prop05 = new CCAnimationData("personal_prop_05", "2.22");

        public CCAnimationData CA_Personal_NoLike = new CCAnimationData("personal_nolike", "2.14");
        public CCAnimationData CA_Personal_Tryob_01 = new CCAnimationData("Trying_on_01");
        public CCAnimationData CA_Personal_interaction = new CCAnimationData("interaction");

        public CCAnimationData CA_Personal_Think = new CCAnimationData("think");
        /// <summary>
        /// Uses the same "walk" clip as CA_Walk but passes no audio argument, only the looping wrap
        /// mode.
        /// </summary>
        public CCAnimationData CA_Personal_Walk = new CCAnimationData("walk", WrapMode.Loop);

        /// <summary>
        /// These entries name only the clip, with no sound or wrap mode.
        /// </summary>
        public CCAnimationData CA_Personal_Wing_LastFrame = new CCAnimationData("prop_01_lastframe");
        public CCAnimationData CA_Personal_Glass_LastFrame = new CCAnimationData("prop_02_lastframe");
        public CCAnimationData CA_Personal_Bag_LastFrame = new CCAnimationData("prop_03_lastframe");
        public CCAnimationData CA_Personal_HeadSet_LastFrame = new CCAnimationData("prop_05_lastframe");

        // Make Eye
        public CCAnimationData CA_Makeup_face_closeeyes = new CCAnimationData("face_closeeyes", WrapMode.ClampForever);
        public CCAnimationData CA_Makeup_face_happysee = new CCAnimationData("face_happysee");
        public CCAnimationData CA_Makeup_face_hi = new CCAnimationData("face_hi");
        public CCAnimationData CA_Makeup_face_lianhui = new CCAnimationData("face_lianhui");
        public CCAnimationData CA_Makeup_face_look = new CCAnimationData("face_look");
        public CCAnimationData CA_Makeup_face_no = new CCAnimationData("face_no");
        public CCAnimationData CA_Makeup_face_nod = new CCAnimationData("face_nod");
        public CCAnimationData CA_Makeup_face_openeyes = new CCAnimationData("face_openeyes");
        public CCAnimationData CA_Makeup_face_pain = new CCAnimationData("face_pain");
        public CCAnimationData CA_Makeup_face_perfume = new CCAnimationData("face_perfume");
        public CCAnimationData CA_Makeup_face_sing = new CCAnimationData("face_sing", "2.23");
        public CCAnimationData CA_Makeup_face_standby = new CCAnimationData("face_standby");
        /// <summary>
        /// Same "face_standby" clip as the field above, with the idle audio constant added.
        /// </summary>
        public CCAnimationData CA_Makeup_face_standby_loop = new CCAnimationData("face_standby", Audio.animation_idle);
        public CCAnimationData CA_Makeup_face_stay = new CCAnimationData("face_stay");
        public CCAnimationData CA_Makeup_face_zhayan = new CCAnimationData("face_zhayan");
        public CCAnimationData CA_Makeup_face_zhengmian0 = new CCAnimationData("face_zhengmian0");
        public CCAnimationData CA_Makeup_face_zhengmian1 = new CCAnimationData("face_zhengmian1");

        // Photo
        public CCAnimationData CA_CS_Pose = new CCAnimationData("photography");

        // Haircut
        public CCAnimationData CA_Salon_Smile = new CCAnimationData("salon_smile", "2.24");
        public CCAnimationData CA_Salon_Standby = new CCAnimationData("salon_standby");
        /// <summary>
        /// Same "salon_standby" clip as the field above, with the idle audio constant added.
        /// </summary>
        public CCAnimationData CA_Salon_Standby_loop = new CCAnimationData("salon_standby", Audio.animation_idle);
        public CCAnimationData CA_Salon_Win = new CCAnimationData("salon_win", "2.25");
        public CCAnimationData CA_Salon_Zhangwang = new CCAnimationData("salon_zhangwang", "2.26");
        public CCAnimationData CA_Salon_Zhaojingzi = new CCAnimationData("salon_zhaojingzi", "2.27");
        public CCAnimationData CA_Salon_Zhayanjing = new CCAnimationData("salon_zhayanjing");

        // Contest
        public CCAnimationData CA_Contest_Vote = new CCAnimationData("vote_select", "2.07");
        public CCAnimationData CA_Contest_Unvote = new CCAnimationData("negate", "2.08");
        public CCAnimationData CA_Contest_Win = new CCAnimationData("vote_win", "2.09");
        public CCAnimationData CA_Contest_Crown = new CCAnimationData("vote_crown");
        public CCAnimationData CA_Contest_Lose_01 = new CCAnimationData("lose01", "2.10");
        public CCAnimationData CA_Contest_Lose_02 = new CCAnimationData("lose02", "2.11");
        public CCAnimationData CA_Contest_Congratulate_01 = new CCAnimationData("congratulate01", "2.12");
        public CCAnimationData CA_Contest_Congratulate_02 = new CCAnimationData("congratulate02", "2.13");
        public CCAnimationData CA_Contest_Flower = new CCAnimationData("vote_rose");
        /// <summary>
        /// The rose standby loops, while the rose clip before it passes a name only.
        /// </summary>
        public CCAnimationData CA_Contest_Flower_Standby = new CCAnimationData("vote_rosestan", WrapMode.Loop);

        public CCAnimationData CA_Contest_Walk_Miss_01 = new CCAnimationData("walk_fall01");
        public CCAnimationData CA_Contest_Walk_Miss_02 = new CCAnimationData("walk_fall02");

        // Cover
        public CCAnimationData CA_Cover_Left = new CCAnimationData("cover_l", WrapMode.Loop);
        public CCAnimationData CA_Cover_Right = new CCAnimationData("cover", WrapMode.Loop);

        #region Game Define data

        //人物动作声音表
        private Dictionary<string, string> dicCharacterAnimAudio;
        /// <summary>
        /// Builds the map from character animation clip name to sound code, used by the two getters
        /// below. The dictionary is replaced on every call, so running Init twice doesn't hit
        /// Dictionary.Add's duplicate-key exception. A repeated key inside this method would still
        /// throw.
        /// </summary>
        private void InitAudioData()
        {
            dicCharacterAnimAudio = new Dictionary<string, string>();
            dicCharacterAnimAudio.Add("clothes01", "2.01");
            dicCharacterAnimAudio.Add("clothes02", "2.02");
            dicCharacterAnimAudio.Add("clothes03", "2.03");
            dicCharacterAnimAudio.Add("clothes04", "2.04");
            dicCharacterAnimAudio.Add("clothes05", "2.05");

            dicCharacterAnimAudio.Add("photo01", "2.06");
            dicCharacterAnimAudio.Add("photo02", "2.07");
            dicCharacterAnimAudio.Add("photo03", "2.08");

            dicCharacterAnimAudio.Add("face_happylook", "2.21");
            dicCharacterAnimAudio.Add("face_sing", "2.22");
            dicCharacterAnimAudio.Add("face_no", "2.23");
            dicCharacterAnimAudio.Add("face_look", "2.24");
            dicCharacterAnimAudio.Add("face_see", "2.25");
            dicCharacterAnimAudio.Add("face_hi", "2.26");
            dicCharacterAnimAudio.Add("face_perfume", "2.27");
            dicCharacterAnimAudio.Add("face_stream", "2.28");
            dicCharacterAnimAudio.Add("face_pain", "2.29");
            dicCharacterAnimAudio.Add("face_nod", "2.30");
        }

        // 返回一个表示可能会跟随当前动画的声音名字的 list
        public List<string> GetCharacterAnimAudioList(string pTargetAnimName)
        {
            // Returns a new list with zero or one entry, never null, so callers can loop over it
            // without checking. An unknown clip name gives an empty list.
            List<string> pReList = new List<string>();
            if (dicCharacterAnimAudio.ContainsKey(pTargetAnimName))
            {
                pReList.Add(dicCharacterAnimAudio[pTargetAnimName]);
            }
            return pReList;
        }

        public string GetCharacterAnimAudio(string pTargetAnimName)
        {
            // An unknown clip name gives string.Empty, so callers should check for empty before
            // playing a sound.
            return (dicCharacterAnimAudio.ContainsKey(pTargetAnimName)) ? dicCharacterAnimAudio[pTargetAnimName] : string.Empty;
        }
        //衣服颜色库
        private Dictionary<string, int[]> mDressColorConfig;

        /// <summary>
        /// Maps an item key of the form category_NNN to five color codes. Slot 0 is 0 in every
        /// entry here. The other slots use codes 1 to 8, which the three methods below turn into
        /// sprite names or CCColorType values. Tops and bottoms have 8 items each and the other
        /// categories have 12. Entries are looked up by key, so their order here doesn't matter.
        /// </summary>
        private void InitDressColorData()
        {
            mDressColorConfig = new Dictionary<string, int[]>();
            mDressColorConfig.Add("bottom_008", new int[] { 0, 1, 5, 6, 8 });
            mDressColorConfig.Add("bottom_006", new int[] { 0, 6, 2, 3, 8 });
            mDressColorConfig.Add("bottom_001", new int[] { 0, 1, 4, 6, 7 });
            mDressColorConfig.Add("bottom_004", new int[] { 0, 2, 5, 4, 8 });
            mDressColorConfig.Add("bottom_007", new int[] { 0, 5, 7, 4, 2 });
            mDressColorConfig.Add("bottom_002", new int[] { 0, 1, 6, 5, 3 });
            mDressColorConfig.Add("bottom_005", new int[] { 0, 5, 1, 3, 8 });
            mDressColorConfig.Add("bottom_003", new int[] { 0, 1, 2, 3, 8 });

            mDressColorConfig.Add("choker_011", new int[] { 0, 3, 5, 8, 2 });
            mDressColorConfig.Add("choker_006", new int[] { 0, 6, 5, 3, 7 });
            mDressColorConfig.Add("choker_012", new int[] { 0, 6, 5, 7, 4 });
            mDressColorConfig.Add("choker_010", new int[] { 0, 5, 7, 2, 4 });
            mDressColorConfig.Add("choker_003", new int[] { 0, 5, 2, 3, 4 });
            mDressColorConfig.Add("choker_009", new int[] { 0, 6, 2, 7, 8 });
            mDressColorConfig.Add("choker_007", new int[] { 0, 6, 8, 5, 7 });
            mDressColorConfig.Add("choker_002", new int[] { 0, 6, 1, 2, 7 });
            mDressColorConfig.Add("choker_008", new int[] { 0, 2, 5, 7, 4 });
            mDressColorConfig.Add("choker_005", new int[] { 0, 5, 2, 7, 4 });
            mDressColorConfig.Add("choker_004", new int[] { 0, 1, 5, 6, 7 });
            mDressColorConfig.Add("choker_001", new int[] { 0, 1, 2, 5, 6 });

            mDressColorConfig.Add("headdress_010", new int[] { 0, 5, 8, 1, 2 });
            mDressColorConfig.Add("headdress_002", new int[] { 0, 1, 6, 2, 3 });
            mDressColorConfig.Add("headdress_011", new int[] { 0, 8, 6, 2, 5 });
            mDressColorConfig.Add("headdress_003", new int[] { 0, 1, 5, 7, 2 });
            mDressColorConfig.Add("headdress_012", new int[] { 0, 4, 6, 5, 7 });
            mDressColorConfig.Add("headdress_001", new int[] { 0, 1, 5, 7, 2 });
            mDressColorConfig.Add("headdress_004", new int[] { 0, 6, 2, 7, 4 });
            mDressColorConfig.Add("headdress_006", new int[] { 0, 1, 6, 5, 4 });
            mDressColorConfig.Add("headdress_008", new int[] { 0, 1, 6, 5, 2 });
            mDressColorConfig.Add("headdress_007", new int[] { 0, 6, 5, 2, 8 });
            mDressColorConfig.Add("headdress_005", new int[] { 0, 2, 6, 7, 4 });
            mDressColorConfig.Add("headdress_009", new int[] { 0, 1, 6, 2, 3 });

            mDressColorConfig.Add("dress_001", new int[] { 0, 2, 6, 8, 5 });
            mDressColorConfig.Add("dress_003", new int[] { 0, 1, 2, 3, 6 });
            mDressColorConfig.Add("dress_004", new int[] { 0, 6, 1, 3, 5 });
            mDressColorConfig.Add("dress_012", new int[] { 0, 3, 4, 5, 7 });
            mDressColorConfig.Add("dress_009", new int[] { 0, 1, 6, 8, 7 });
            mDressColorConfig.Add("dress_008", new int[] { 0, 1, 5, 3, 2 });
            mDressColorConfig.Add("dress_010", new int[] { 0, 1, 3, 6, 8 });
            mDressColorConfig.Add("dress_005", new int[] { 0, 6, 2, 7, 8 });
            mDressColorConfig.Add("dress_011", new int[] { 0, 7, 5, 6, 8 });
            mDressColorConfig.Add("dress_002", new int[] { 0, 6, 2, 3, 1 });
            mDressColorConfig.Add("dress_006", new int[] { 0, 5, 4, 7, 2 });
            mDressColorConfig.Add("dress_007", new int[] { 0, 1, 5, 8, 6 });

            mDressColorConfig.Add("glass_004", new int[] { 0, 1, 5, 4, 2 });
            mDressColorConfig.Add("glass_005", new int[] { 0, 6, 5, 3, 4 });
            mDressColorConfig.Add("glass_001", new int[] { 0, 2, 8, 4, 7 });
            mDressColorConfig.Add("glass_009", new int[] { 0, 6, 2, 3, 4 });
            mDressColorConfig.Add("glass_006", new int[] { 0, 1, 6, 2, 7 });
            mDressColorConfig.Add("glass_012", new int[] { 0, 5, 3, 1, 2 });
            mDressColorConfig.Add("glass_010", new int[] { 0, 2, 3, 4, 5 });
            mDressColorConfig.Add("glass_007", new int[] { 0, 5, 3, 4, 6 });
            mDressColorConfig.Add("glass_011", new int[] { 0, 1, 7, 6, 2 });
            mDressColorConfig.Add("glass_008", new int[] { 0, 1, 2, 3, 4 });
            mDressColorConfig.Add("glass_003", new int[] { 0, 1, 2, 7, 6 });
            mDressColorConfig.Add("glass_002", new int[] { 0, 6, 8, 7, 4 });

            mDressColorConfig.Add("shoes_011", new int[] { 0, 6, 5, 7, 8 });
            mDressColorConfig.Add("shoes_001", new int[] { 0, 6, 7, 5, 3 });
            mDressColorConfig.Add("shoes_009", new int[] { 0, 1, 2, 7, 8 });
            mDressColorConfig.Add("shoes_002", new int[] { 0, 1, 6, 2, 7 });
            mDressColorConfig.Add("shoes_003", new int[] { 0, 5, 3, 2, 4 });
            mDressColorConfig.Add("shoes_008", new int[] { 0, 1, 6, 5, 7 });
            mDressColorConfig.Add("shoes_004", new int[] { 0, 6, 5, 2, 7 });
            mDressColorConfig.Add("shoes_005", new int[] { 0, 1, 5, 7, 4 });
            mDressColorConfig.Add("shoes_007", new int[] { 0, 1, 6, 3, 8 });
            mDressColorConfig.Add("shoes_010", new int[] { 0, 6, 3, 7, 2 });
            mDressColorConfig.Add("shoes_012", new int[] { 0, 6, 2, 7, 4 });
            mDressColorConfig.Add("shoes_006", new int[] { 0, 5, 3, 4, 8 });

            mDressColorConfig.Add("top_002", new int[] { 0, 5, 1, 2, 8 });
            mDressColorConfig.Add("top_004", new int[] { 0, 7, 5, 2, 6 });
            mDressColorConfig.Add("top_006", new int[] { 0, 1, 5, 2, 8 });
            mDressColorConfig.Add("top_008", new int[] { 0, 6, 5, 7, 1 });
            mDressColorConfig.Add("top_005", new int[] { 0, 1, 3, 5, 6 });
            mDressColorConfig.Add("top_003", new int[] { 0, 1, 5, 7, 2 });
            mDressColorConfig.Add("top_007", new int[] { 0, 1, 3, 5, 7 });
            mDressColorConfig.Add("top_001", new int[] { 0, 1, 5, 2, 6 });
        }
		
        /// <summary>
        /// pIndex is zero-based and must be 0 to 4 when the name is in the table, otherwise the
        /// array read throws. An unknown name skips the read and falls through as code 0. Example:
        /// ("bottom_006", 1) reads slot 1 of {0, 6, 2, 3, 8}, gets 6 and returns
        /// "dressup_color_powder".
        /// </summary>
        public string ChangeColorBtnSpriteName(string pName, int pIndex)
        {
            int colorIndex = 0;

            if (mDressColorConfig.ContainsKey(pName))
            {
                colorIndex = mDressColorConfig[pName][pIndex];
            }

            // The table only holds codes 0 to 8. Any other code would reach the default after the
            // switch and also give the "none" sprite.
            switch (colorIndex)
            {
                case 0:
                    return "dressup_color_none";
                case 1:
                    return "dressup_color_red";
                case 2:
                    return "dressup_color_blue";
                case 3:
                    return "dressup_color_green";
                case 4:
                    return "dressup_color_yellow";
                case 5:
                    return "dressup_color_purple";
                case 6:
                    return "dressup_color_powder";
                case 7:
                    return "dressup_color_young";
                case 8:
                    return "dressup_color_naturals";
            }
            return "dressup_color_none";
        }

        /// <summary>
        /// Unlike the string overload, colorIndex is one-based here, so it is decremented first and
        /// valid values are 1 to 5. Example: if CCEnum.Get(data.category, 0) yields "shoes" and
        /// itemIndex is 3, the key is "shoes_003". colorIndex 2 then reads slot 1 of {0, 5, 3, 2,
        /// 4}, which is 5, and returns "dressup_color_purple".
        /// </summary>
        public string ChangeColorBtnSpriteName(CCDressItemData data, int colorIndex)
        {
            colorIndex--;
            int tColorIndex = 0;
            // The {1:D3} format pads the index to at least three digits, so 3 becomes "003" and 12
            // becomes "012", matching the keys in mDressColorConfig.
            string name = string.Format("{0}_{1:D3}", CCEnum.Get(data.category, 0), data.itemIndex);

            if (mDressColorConfig.ContainsKey(name))
            {
                tColorIndex = mDressColorConfig[name][colorIndex];
            }

            switch (tColorIndex)
            {
                case 0:
                    return "dressup_color_none";
                case 1:
                    return "dressup_color_red";
                case 2:
                    return "dressup_color_blue";
                case 3:
                    return "dressup_color_green";
                case 4:
                    return "dressup_color_yellow";
                case 5:
                    return "dressup_color_purple";
                case 6:
                    return "dressup_color_powder";
                case 7:
                    return "dressup_color_young";
                case 8:
                    return "dressup_color_naturals";
            }
            return "dressup_color_none";
        }

        /// <summary>
        /// Uses the same one-based index and key format as the overload above but returns a
        /// CCColorType. Code 8 maps to CCColorType.Orange here and to the "dressup_color_naturals"
        /// sprite above, so keep the two switches in step when adding codes. An unknown key returns
        /// CCColorType.None.
        /// </summary>
        public CCColorType GetDressColorType(CCDressItemData data, int index)
        {
            index--;
            string name = string.Format("{0}_{1:D3}", CCEnum.Get(data.category, 0), data.itemIndex);

            int colorIndex = 0;

            if (mDressColorConfig.ContainsKey(name))
            {
                colorIndex = mDressColorConfig[name][index];
            }

            switch (colorIndex)
            {
                case 0:
                    return CCColorType.None;
                case 1:
                    return CCColorType.Red;
                case 2:
                    return CCColorType.Blue;
                case 3:
                    return CCColorType.Green;
                case 4:
                    return CCColorType.Yellow;
                case 5:
                    return CCColorType.Purple;
                case 6:
                    return CCColorType.Powder;
                case 7:
                    return CCColorType.Young;
                case 8:
                    return CCColorType.Orange;
            }
            return CCColorType.None;
        }

        //store  star 相关配置
        private Dictionary<GameItemID, int> m_ItemStar;
        /// <summary>
        /// Item ID strings unlocked for the session only. AddTempRelease fills this list and
        /// SaveCount does not write it.
        /// </summary>
        private List<string> m_ReleaseItemList = new List<string>();
		
        /// <summary>
        /// For each scene, one array of star values per SceneStarState. GetSceneStar indexes an
        /// array by the scene's completion count.
        /// </summary>
        private Dictionary<GameSceneID, List<SceneStarValue>> m_SceneStarValue;

        /// <summary>
        /// Keys are GameItemID names as strings, for example "Feed_004". Values are counts held,
        /// never below zero after AddItemCount. InitItemCount loads this table and SaveCount writes
        /// it.
        /// </summary>
        private Dictionary<string, int> m_ItemCountDic;
		
        //商品映射表
        private Dictionary<GameProductID, List<GameItemID>> m_StoreSlot;

        public double giftTime = 6;

        /// <summary>
        /// Filled lazily by GetSceneProcessData. ClearSceneProcessData empties it, and GetSceneStar
        /// reads completion counts from it.
        /// </summary>
        public Dictionary<GameSceneID, SceneProcessData> m_SceneProcessData = new Dictionary<GameSceneID, SceneProcessData>();
        /// <summary>
        /// For each dress category, the item indices that GetDressItemLockStatus reports as locked.
        /// </summary>
        private Dictionary<DressCategoryType, List<int>> m_DressItemLock;

        private static string mItemPrefix = "game_item_id_";

        /// <summary>
        /// Must be set before Init, since InitItemCount reads the saved counts from it and
        /// SaveCount writes them back through it.
        /// </summary>
        [Inject]
        public GameRecordStateModel recordStateModel { get; set; }

        /// <summary>
        /// Builds the star, store, item-count and lock tables. Only InitItemCount depends on
        /// recordStateModel. It may save defaults right away if no saved array exists.
        /// </summary>
        private void InitConsumeData()
        {
            InitStarData();
            InitStoreData();
            InitItemCount();
            InitDressItemLock();
        }
        /// <summary>
        /// Fills two tables. The first holds the star cost of certain clinic and spa items, read by
        /// GetItemStar, which returns 0 for any item not listed. The second holds per-scene star
        /// rewards, read by GetSceneStar.
        /// </summary>
        private void InitStarData()
        {
            //这些商品的信息
            m_ItemStar = new Dictionary<GameItemID, int>();
            #region  星星需求
            //诊所
            m_ItemStar.Add(GameItemID.Clinic_Clip, 14);
            m_ItemStar.Add(GameItemID.Clinic_Spary, 14);
            m_ItemStar.Add(GameItemID.Clinic_Xray, 20);
            m_ItemStar.Add(GameItemID.Clinic_Temp, 8);
            m_ItemStar.Add(GameItemID.Clinic_Heart, 8);
            m_ItemStar.Add(GameItemID.Clinic_Inject, 8);
            m_ItemStar.Add(GameItemID.Clinic_Pill, 8);
            m_ItemStar.Add(GameItemID.Clinic_Zoom, 20);
            //SPA 物品购买限制
            m_ItemStar.Add(GameItemID.spa_brush, 16);
            m_ItemStar.Add(GameItemID.spa_soap, 25);
            m_ItemStar.Add(GameItemID.spa_nozzle, 25);
            m_ItemStar.Add(GameItemID.spa_towel, 18);
            m_ItemStar.Add(GameItemID.spa_perfume, 16);

            #endregion

            #region 星星和场景关系
            m_SceneStarValue = new Dictionary<GameSceneID, List<SceneStarValue>>();
            // The array is indexed by completion count and capped at its last element. Singroom
            // gives 13 at count 0, then 9, then 6, and 4 from count 3 onward.
            m_SceneStarValue.Add(GameSceneID.Singroom, new List<SceneStarValue> { new SceneStarValue(SceneStarState.Released, new int[] { 13, 9, 6, 4 }) });
            // Dress has three states. GetSceneStar uses the first entry whose state matches the
            // request, so with state RV and completion count 1 it returns 25.
            m_SceneStarValue.Add(GameSceneID.Dress, new List<SceneStarValue> {
               new SceneStarValue(SceneStarState.Released,new int[] { 17, 13, 10, 5 }),
               new SceneStarValue(SceneStarState.RV,new int[] { 35, 25, 20, 18 }),
               new SceneStarValue(SceneStarState.Reward,new int[] { 50, 35, 25, 20 })});
            // Fallback row for any scene with no entry of its own. It holds only a Released entry,
            // so asking it for RV or Reward yields 0.
            m_SceneStarValue.Add(GameSceneID.None, new List<SceneStarValue> { new SceneStarValue(SceneStarState.Released, new int[] { 25, 20, 17, 17 }) });
            #endregion
        }
        /// <summary>
        /// Categories not listed here have no locked items. Top and Bottom lock five indices, while
        /// Glasses, Shoes, Tattoo and Dress also lock 10, 11 and 12. For example, (Top, 10) is
        /// unlocked and (Shoes, 10) is locked.
        /// </summary>
        private void InitDressItemLock()
        {
            m_DressItemLock = new Dictionary<DressCategoryType, List<int>>();
            m_DressItemLock.Add(DressCategoryType.Top, new List<int>(new int[] { 2, 4, 6, 7, 8 }));
            m_DressItemLock.Add(DressCategoryType.Bottom, new List<int>(new int[] { 2, 4, 6, 7, 8 }));
            m_DressItemLock.Add(DressCategoryType.Glasses, new List<int>(new int[] { 2, 4, 6, 7, 8, 10, 11, 12 }));
            m_DressItemLock.Add(DressCategoryType.Shoes, new List<int>(new int[] { 2, 4, 6, 7, 8, 10, 11, 12 }));
            m_DressItemLock.Add(DressCategoryType.Tattoo, new List<int>(new int[] { 2, 4, 6, 7, 8, 10, 11, 12 }));
            m_DressItemLock.Add(DressCategoryType.Dress, new List<int>(new int[] { 2, 4, 6, 7, 8, 10, 11, 12 }));
        }
        /// <summary>
        /// One product, AllItems, covers all 14 listed home-play and feed items. GetItemPruductID
        /// returns AllItems for these items and None for any other.
        /// </summary>
        private void InitStoreData()
        {
            m_StoreSlot = new Dictionary<GameProductID, List<GameItemID>>();
            List<GameItemID> _List = new List<GameItemID>()
            {
                GameItemID.Homeplay_Xiezi,
                GameItemID.Homeplay_Phone,
                GameItemID.Homeplay_Baozhi,
                GameItemID.Homeplay_Penhu,
                GameItemID.Homeplay_Juanzhi,
                GameItemID.Feed_001,
                GameItemID.Feed_002,
                GameItemID.Feed_003,
                GameItemID.Feed_004,
                GameItemID.Feed_005,
                GameItemID.Feed_006,
                GameItemID.Feed_007,
                GameItemID.Feed_008,
                GameItemID.Feed_009,
            };
            m_StoreSlot.Add(GameProductID.AllItems, _List);
        }
        /// <summary>
        /// Writes each count as one "name,value" string in a JSON array, for example "Feed_004,1",
        /// then stores the JSON text under "GameItem_Count". InitItemCount reads that key back with
        /// the same format.
        /// </summary>
        private void SaveCount()
        {
            int count = 0;
            JsonData _json = new JsonData();
            foreach (var item in m_ItemCountDic)
            {
                string key = string.Format("{0},{1}", item.Key.ToString(), item.Value.ToString());
                // Adding an element makes the JsonData an array, which is the shape InitItemCount
                // checks for on load.
                _json.Add(key);
                count++;
            }
            recordStateModel.SetData("GameItem_Count", _json.ToJson());
        }
        /// <summary>
        /// Clears the table and seeds the nine feed items. Feed_004, 005, 006 and 008 start at 1
        /// and the rest start at 0. InitItemCount uses this only when the saved data is not a JSON
        /// array.
        /// </summary>
        private void InitDefalutCount()
        {
            m_ItemCountDic.Clear();
            m_ItemCountDic.Add(GameItemID.Feed_001.ToString(), 0);
            m_ItemCountDic.Add(GameItemID.Feed_002.ToString(), 0);
            m_ItemCountDic.Add(GameItemID.Feed_003.ToString(), 0);
            m_ItemCountDic.Add(GameItemID.Feed_004.ToString(), 1);
            m_ItemCountDic.Add(GameItemID.Feed_005.ToString(), 1);
            m_ItemCountDic.Add(GameItemID.Feed_006.ToString(), 1);
            m_ItemCountDic.Add(GameItemID.Feed_007.ToString(), 0);
            m_ItemCountDic.Add(GameItemID.Feed_008.ToString(), 1);
            m_ItemCountDic.Add(GameItemID.Feed_009.ToString(), 0);
        }


        /// <summary>
        /// Rebuilds the count table from the saved string. A saved array replaces the defaults
        /// completely, so an item missing from the save has no entry and GetItemCount returns -1
        /// for it.
        /// </summary>
        public void InitItemCount()
        {
            m_ItemCountDic = new Dictionary<string, int>();

            string data = recordStateModel.GetString("GameItem_Count");

            JsonData jsonData = JsonMapper.ToObject(data);

            // Any saved value that isn't a JSON array resets to the defaults and saves them at
            // once, so the next load finds an array.
            if (!jsonData.IsArray)
            {
                InitDefalutCount();
                SaveCount();
                return;
            }

            int _keycount = jsonData.Count;

            for (int i = 0; i < _keycount; i++)
            {
                // Each element is a JSON string, so ToJson wraps it in quotes. Removing every
                // double quote turns "\"Feed_004,1\"" into Feed_004,1, which splits into the name
                // and the count.
                string ShopKeyStr = jsonData[i].ToJson();
                ShopKeyStr = ShopKeyStr.Replace("\"", string.Empty);
                string[] sArray = ShopKeyStr.Split(',');

                // An element with no comma, or with more than one, is skipped without error.
                if (sArray.Length != 2)
                {
                    continue;
                }

                // A count that isn't an integer makes int.Parse throw a FormatException. A name
                // that appears twice in the array makes Dictionary.Add throw an ArgumentException,
                // which stops the load.
                int _valuecount = int.Parse(sArray[1]);
                m_ItemCountDic.Add(sArray[0], _valuecount);
            }
        }

        /// <summary>
        /// Scans the products in dictionary order and returns the first one whose item list
        /// contains the ID, or None if no product has it.
        /// </summary>
        public GameProductID GetItemPruductID(GameItemID ID)
        {
            foreach (var item in m_StoreSlot)
            {
                if (item.Value.Contains(ID))
                {
                    return item.Key;
                }
            }
            return GameProductID.None;
        }
        /// <summary>
        /// 获取商品的星星数
        /// </summary>
        /// <param name="ID">商品ID</param>
        /// <returns></returns>
        public int GetItemStar(GameItemID ID)
        {
            // Items with no star cost listed return 0.
            if (m_ItemStar.ContainsKey(ID))
                return m_ItemStar[ID];
            else
                return 0;
        }
        /// <summary>
        /// 添加临时解锁
        /// </summary>
        /// <param name="ID"></param>
        public void AddTempRelease(GameItemID ID)
        {
            // Converts the enum to its name so counted items and session unlocks share one string
            // key space.
            AddTempRelease(ID.ToString());
        }

        /// <summary>
        /// An item that already has a stored count gets one more unit, saved at once, instead of a
        /// session unlock. Any other key is added to the session list once, so repeated calls are
        /// ignored.
        /// </summary>
        public void AddTempRelease(string pStr)
        {
            if (m_ItemCountDic.ContainsKey(pStr))
            {
                AddItemCount(pStr, 1);
                return;
            }

            if (!m_ReleaseItemList.Contains(pStr))
            {
                m_ReleaseItemList.Add(pStr);
            }
        }


        /// <summary>
        /// Checks only the session list. Items that AddTempRelease routed to counts are not added
        /// here, so use GetItemCount for them.
        /// </summary>
        public bool IsTempReleased(GameItemID ID)
        {
            return m_ReleaseItemList.Contains(ID.ToString());
        }

        public bool IsTempReleased(string pStr)
        {
            return m_ReleaseItemList.Contains(pStr);
        }

        /// <summary>
        /// 获取场景星星解锁状态
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="_state"></param>
        /// <returns></returns>
        public int GetSceneStar(GameSceneID ID, SceneStarState _state = SceneStarState.Released)
        {
            // Reads the scene's completion count from the shared Instance, creating progress data
            // on first request. Scenes without a star row use the None row. The method returns the
            // value at that count from the first entry whose state matches, capping the index at
            // the last element. Example: Dress, Reward, count 7 reads index 3 and returns 20. If
            // no entry matches the state, for example Singroom with RV, it returns 0.
            int _count = Instance.GetSceneProcessData(ID).CompleteTime;//获取场景完成度
                                                                       //游乐场景不需要作特殊发放星星作标记
            if (!m_SceneStarValue.ContainsKey(ID))
            {
                ID = GameSceneID.None;
            }

            List<SceneStarValue> _valueList = m_SceneStarValue[ID];
            foreach (var item in _valueList)
            {
                if (item.state != _state)
                    continue;
                int itemCount = item.starValue.Count;
                if (_count >= itemCount)
                {
                    _count = itemCount - 1;
                }
                return item.starValue[_count];
            }
            return 0;
        }
        /// <summary>
        /// 获取商店本地物品的数量
        /// </summary>
        /// <param name="pStr"></param>
        /// <returns></returns>
        public int GetItemCount(string pStr)
        {
            // -1 means the item has no count entry, while 0 means it is counted but none is held.
            if (m_ItemCountDic.ContainsKey(pStr))
                return m_ItemCountDic[pStr];
            return -1;
        }

        /// <summary>
        /// Adds a signed delta, clamps the result at zero and saves the whole table. For example, a
        /// count of 1 with a delta of -3 becomes 0. Unknown keys are ignored and are not added.
        /// </summary>
        public void AddItemCount(string pStr, int count)
        {
            if (m_ItemCountDic.ContainsKey(pStr))
            {
                count = Mathf.Max(0, m_ItemCountDic[pStr] + count);
                m_ItemCountDic[pStr] = count;
                SaveCount();
            }
        }

        /// <summary>
        /// Returns true only when the category has a lock list that contains the index. A missing
        /// category counts as unlocked.
        /// </summary>
        public bool GetDressItemLockStatus(DressCategoryType pType, int pIndex)
        {
            if (m_DressItemLock.ContainsKey(pType) && m_DressItemLock[pType].Contains(pIndex))
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Backing field for Instance, created on first access.
        /// </summary>
        private static GameData _this;

        public static bool TestMode;

        /// <summary>
        /// The constructor is public, so other instances can exist. Static members such as
        /// CurCharaterID always go through Instance.
        /// </summary>
        public GameData() { }

        /// <summary>
        /// Getting Instance does not call Init, so callers must call Init separately before using
        /// the lookups.
        /// </summary>
        public static GameData Instance
        {
            get
            {
                if (_this == null)
                {
                    _this = new GameData();

                }
                return _this;
            }
        }

        /// <summary>
        /// Builds every table. InitConsumeData needs recordStateModel already set. Calling Init
        /// again rebuilds the tables, resets the pending phone message and the rate-us history, and
        /// clears the button animation table. Session unlocks and scene progress are kept.
        /// </summary>
        public void Init()
        {
            InitSceneData();
            InitRoleData();
            InitMesssageData();
            InitAudioData();

            InitConsumeData();

            initItemsData();

            InitDressColorData();

            InitRateUsData();
        }



        #region Characteristic Data

        //是不是APP刚安装
        public bool AppIsNewInstalled { get; set; }

        /// <summary>
        /// Starts as Character_1. LikeEat and CurRoleSkinColor read it through CurCharaterID or
        /// directly.
        /// </summary>
        private GameCharacterID m_CurCharaterID = GameCharacterID.Character_1;
        /// <summary>
        /// A static property that reads and writes the field on the shared Instance.
        /// </summary>
        public static GameCharacterID CurCharaterID
        {
            get
            {
                return Instance.m_CurCharaterID;
            }
            set
            {
                Instance.m_CurCharaterID = value;
            }
        }


        /// <summary>
        /// Nothing in this class keeps this field in sync with CurCharaterID.
        /// </summary>
        public GameCharacterID m_SaveCharaterID = GameCharacterID.Character_1; // 默认 角色 1


        #endregion


        #region  SceneData
        private GameSceneID m_CurSceneID = GameSceneID.None;
        /// <summary>
        /// When the stored scene is None, resolves it from the loaded level name and caches the
        /// result. A level with no mapping resolves to None again, so it is looked up afresh on
        /// every read. A cached value stays even after the level changes, until it is set back to
        /// None.
        /// </summary>
        public GameSceneID CurSceneID {
            get
            {
                if (m_CurSceneID == GameSceneID.None)
                {
                    m_CurSceneID = GetSceneID(Application.loadedLevelName);
                }
                return m_CurSceneID;
            }
            set
            {
                m_CurSceneID = value;
            }
        }
        //上普一个场景
        public GameSceneID lastSceneId { get; set; }

        /// <summary>
        /// Maps each scene ID to its level name. GetSceneName reads it forward and GetSceneID scans
        /// it in reverse.
        /// </summary>
        private Dictionary<GameSceneID, string> targetSceneName;

        /// <summary>
        /// Nothing in this class assigns these two lists, so they stay null until code elsewhere
        /// sets them.
        /// </summary>
        public List<GameItemChildID> m_ClinicXrayFinishedChildItem;
        public List<GameItemChildID> m_ClinicWormFinishedChildItem;

        /// <summary>
        /// Some level names differ from their IDs: Singroom loads "Sing" and MakeUpEye loads
        /// "MakeUpEyes".
        /// </summary>
        private void InitSceneData()
        {
            targetSceneName = new Dictionary<GameSceneID, string>();

            targetSceneName.Add(GameSceneID.CoverPage, "CoverPage");
            targetSceneName.Add(GameSceneID.Map, "Map");
            targetSceneName.Add(GameSceneID.Clinic, "Clinic");
            targetSceneName.Add(GameSceneID.Spa, "Spa");
            targetSceneName.Add(GameSceneID.Singroom, "Sing");

            targetSceneName.Add(GameSceneID.HomePlay, "HomePlay");
            targetSceneName.Add(GameSceneID.Dress, "Dress");
            targetSceneName.Add(GameSceneID.Feed, "Feed");
            targetSceneName.Add(GameSceneID.Party, "Party");

            targetSceneName.Add(GameSceneID.CoverShoot, "CoverShoot");
            targetSceneName.Add(GameSceneID.Contest, "Contest");
            targetSceneName.Add(GameSceneID.MakeUpEye, "MakeUpEyes");
            targetSceneName.Add(GameSceneID.MakeUpFace, "MakeUpFace");
            targetSceneName.Add(GameSceneID.HairSalon, "HairSalon");
            targetSceneName.Add(GameSceneID.PersonalShopper, "PersonalShopper");
            targetSceneName.Add(GameSceneID.Dress_Designer, "Dress_Designer");
            targetSceneName.Add(GameSceneID.Dress_Leisure_A, "Dress_Leisure_A");
            targetSceneName.Add(GameSceneID.Dress_Leisure_B, "Dress_Leisure_B");
            targetSceneName.Add(GameSceneID.Dress_Nightclub, "Dress_Nightclub");
            targetSceneName.Add(GameSceneID.Dress_Sports, "Dress_Sports");
            targetSceneName.Add(GameSceneID.Dress_Summer, "Dress_Summer");
        }

        /// <summary>
        /// An unmapped ID returns the CoverPage level name instead of throwing.
        /// </summary>
        public string GetSceneName(GameSceneID pTargetSceneId)
        {
            if (!targetSceneName.ContainsKey(pTargetSceneId))
            {
                pTargetSceneId = GameSceneID.CoverPage;
            }

            return targetSceneName[pTargetSceneId];
        }

        /// <summary>
        /// Compares exact, case-sensitive level names and returns the first match, or None.
        /// </summary>
        public GameSceneID GetSceneID(string name)
        {
            foreach (var item in targetSceneName)
            {
                if (item.Value == name)
                {
                    return item.Key;
                }
            }
            return GameSceneID.None;
        }

        /// <summary>
        /// After this call, GetSceneProcessData creates fresh objects, so the completion counts
        /// used by GetSceneStar start again.
        /// </summary>
        public void ClearSceneProcessData()
        {
            m_SceneProcessData.Clear();
        }
        /// <summary>
        /// Creates and stores progress data the first time an ID is requested, so this method never
        /// returns null.
        /// </summary>
        public SceneProcessData GetSceneProcessData(GameSceneID ID)
        {
            if (!m_SceneProcessData.ContainsKey(ID))
            {
                m_SceneProcessData.Add(ID, new SceneProcessData(ID));
            }
            return m_SceneProcessData[ID];
        }
        #endregion

        public bool GetCurSceneItemFinish(GameItemID pID)
        {
            // Uses CurSceneID, which may resolve from the loaded level. If it resolves to None,
            // the progress is recorded under the None key.
            return GetSceneProcessData(CurSceneID).IsItemCompleted(pID);
        }

        /// <summary>
        ///  设置场景为完成状态  对应的场景的ITEM ID.  
        /// </summary>
        /// <param name="pID"></param>
        public void SetCurSceneItemFinish(GameItemID pID)
        {
            // Records the item on the current scene's progress, creating that progress if needed.
            GetSceneProcessData(CurSceneID).AddItem(pID);
        }

        public void SetStatusCount(GameSceneID ID, int Count)
        {
            // Creates the progress data if it is missing, then overwrites SceneValue with Count.
            SceneProcessData _SceneData = GetSceneProcessData(ID);
            _SceneData.SceneValue = Count;
        }




        #region  ItemData

        /// <summary>
        /// Clears the button table before the builders run, so repeated Init calls don't hit
        /// duplicate-key errors in AddAniData.
        /// </summary>
        void initItemsData()
        {
            mButtonAniData.Clear();

            initFeedItemsData();

            InitHomeplayItemsData();
        }

        /// <summary>
        /// Button animation data keyed by item ID. AddAniData fills it and GetButtonAniData reads
        /// it.
        /// </summary>
        private Dictionary<GameItemID, CCButtonAniData> mButtonAniData = new Dictionary<GameItemID, CCButtonAniData>();
        private Dictionary<GameItemID, CCButtonAniData> mBedRoomAniData = new Dictionary<GameItemID, CCButtonAniData>();

        /// <summary>
        /// Returns null for an ID that has not been registered, so callers must check for null.
        /// </summary>
        public CCButtonAniData GetButtonAniData(GameItemID pID)
        {
            if (mButtonAniData.ContainsKey(pID))
            {
                return mButtonAniData[pID];
            }

            return null;
        }

        private void InitHomeplayItemsData()
        {
        }

        private void initFeedItemsData()
        {
        }

        /// <summary>
        /// Wraps the item name and character animation in a new CCButtonAniData. Registering the
        /// same ID twice makes Dictionary.Add throw.
        /// </summary>
        private void AddAniData(GameItemID ID, string itemName, CCAnimationData data)
        {
            CCButtonAniData ani = new CCButtonAniData();
            ani.itemName = itemName;
            ani.charactor_data = data;
            mButtonAniData.Add(ID, ani);
        }
        #endregion

        #region Massages data

        void InitMesssageData()
        {
            // Clears any pending message at startup or when Init runs again.
            _CurMsg = PhoneMsgType.None;
        }

        /// <summary>
        /// The single pending phone message. It holds at most one value and a new value may replace
        /// it.
        /// </summary>
        PhoneMsgType _CurMsg;

        /// <summary>
        /// True whenever a message other than None is pending. Reading it does not clear the
        /// message.
        /// </summary>
        public bool hasMsg
        {
            get
            {
                if (_CurMsg != PhoneMsgType.None)
                    return true;
                return false;
            }
        }

        public PhoneMsgType curMsg
        {
            get
            {
                return _CurMsg;
            }
            set
            {
                #region ads
                // Mathf.Clamp returns a value unchanged only when it lies in 100 to 199. If both
                // the new and the pending values are in that range, the new one always replaces
                // the pending one, so 150 then 120 leaves 120. Otherwise a value is stored only if
                // it is at least the pending one, so 50 then 20 leaves 50, and 20 then 50 leaves
                // 50.
                if (Mathf.Clamp((int)value, 100, 199) == (int)value && Mathf.Clamp((int)_CurMsg, 100, 199) == (int)_CurMsg)
                {
                    _CurMsg = value;
                }
                else if (_CurMsg <= value)
                {
                    _CurMsg = value;
                }
                #endregion
            }
        }

        /// <summary>
        /// Reads and clears in one step, so a second read right after the first returns None.
        /// </summary>
        public PhoneMsgType useCurMsg
        {
            get
            {
                PhoneMsgType pMsg = _CurMsg;
                _CurMsg = PhoneMsgType.None;
                return pMsg;
            }
        }
        #endregion

        #region RateUs data
        /// <summary>
        /// Scenes whose visits count toward the rate-us limit. AddRateusSceneList ignores visits to
        /// any other scene.
        /// </summary>
        private List<GameSceneID> rateusLimitId;
        /// <summary>
        /// Distinct limited scenes recorded so far. ClearRateusLimitData resets it, and Init
        /// recreates it empty.
        /// </summary>
        private List<GameSceneID> RateusSceneList;
        private static int rateusSceneNumberLimit = 3;

        /// <summary>
        /// Lists the main activity scenes and every dress variant. Only these scenes can count
        /// toward the limit.
        /// </summary>
        private void InitRateUsData()
        {
            rateusLimitId = new List<GameSceneID>();
            RateusSceneList = new List<GameSceneID>();

            rateusLimitId.Add(GameSceneID.Contest);
            rateusLimitId.Add(GameSceneID.Dress);
            rateusLimitId.Add(GameSceneID.HairSalon);
            rateusLimitId.Add(GameSceneID.MakeUpEye);
            rateusLimitId.Add(GameSceneID.MakeUpFace);
            rateusLimitId.Add(GameSceneID.PersonalShopper);
            rateusLimitId.Add(GameSceneID.Photo);

            // new  add
            rateusLimitId.Add(GameSceneID.Dress_Default);
            rateusLimitId.Add(GameSceneID.Dress_Summer);
            rateusLimitId.Add(GameSceneID.Dress_Leisure_A);
            rateusLimitId.Add(GameSceneID.Dress_Leisure_B);
            rateusLimitId.Add(GameSceneID.Dress_Nightclub);
            rateusLimitId.Add(GameSceneID.Dress_Designer);
            rateusLimitId.Add(GameSceneID.Dress_Sports);
        }

        /// <summary>
        /// Becomes true once three distinct limited scenes are recorded, and stays true until
        /// ClearRateusLimitData runs.
        /// </summary>
        public bool FinishRateusShowedLimit()
        {
            if (RateusSceneList.Count >= rateusSceneNumberLimit)
            {
                return true;
            }
            return false;
        }

        // 添加 受限制的 场景 部分ID
        public void AddRateusSceneList(GameSceneID pSceneID)
        {
            // Unlisted scenes and repeat visits are ignored, so the list grows only on the first
            // visit to each limited scene.
            if (!rateusLimitId.Contains(pSceneID))
            {
                return;
            }
            if (RateusSceneList.Contains(pSceneID))
            {
                return;
            }

            RateusSceneList.Add(pSceneID);
        }

        public void ClearRateusLimitData()
        {
            RateusSceneList.Clear();
        }
        #endregion
        #region role related
        /// <summary>
        /// Starts as Ada. CurRoleName reads this value and the curRole property sets it.
        /// </summary>
        private GameCharacterTypes mCurRole = GameCharacterTypes.Ada;
        public GameCharacterTypes curRole { get { return mCurRole; } set { mCurRole = value; } }

        private Dictionary<GameCharacterID, List<GameItemID>> mUnlikeEat;
        /// <summary>
        /// With pIsCur true, returns the current role's name. With false, returns a random name
        /// other than Ada and the current role.
        /// </summary>
        public string CurRoleName(bool pIsCur)
        {
            if (pIsCur)
                return mCurRole.ToString();

            GameCharacterTypes _type = GameCharacterTypes.Ada;
            while (_type == GameCharacterTypes.Ada || _type == mCurRole)
            {
                // Random.Range with int arguments excludes the upper bound, so candidates are the
                // enum values 1 to 4. The loop draws again until it gets a value that is neither
                // Ada nor the current role.
                _type = (GameCharacterTypes)Random.Range(1, 5);
            }
            return _type.ToString();
        }
        /// <summary>
        /// Returns a skin color for the current character, passing 0 to 255 channel values to
        /// CCTool.Color255To1. Character_1 and any unlisted ID use the last color.
        /// </summary>
        public Color CurRoleSkinColor()
        {
            switch (CurCharaterID)
            {
                case GameCharacterID.Character_2:
                    return CCTool.Color255To1(139f, 129f, 108f, 255f);
                case GameCharacterID.Character_3:
                    return CCTool.Color255To1(246f, 220f, 220f, 255f);
                case GameCharacterID.Character_4:
                    return CCTool.Color255To1(217f, 187f, 173f, 255f);
            }
            return CCTool.Color255To1(212f, 190f, 167f, 255f);
        }


        /// <summary>
        /// Builds the role tables: default outfits, facial blend values, skin colors and textures,
        /// blend-name prefixes, and disliked foods.
        /// </summary>
        private void InitRoleData()
        {
            InitDesignDressData();
            InitDesignfaceliftFata();
            InitDesignColorInfos();
            InitMegaMapping();
            InitUnLikeEat();
        }

        /// <summary>
        /// Lists the feed items each character refuses. LikeEat reads this table.
        /// </summary>
        private void InitUnLikeEat()
        {
            mUnlikeEat = new Dictionary<GameCharacterID, List<GameItemID>>();
            mUnlikeEat.Add(GameCharacterID.Character_1, new List<GameItemID>() { GameItemID.Feed_001, GameItemID.Feed_008, GameItemID.Feed_009 });
            mUnlikeEat.Add(GameCharacterID.Character_2, new List<GameItemID>() { GameItemID.Feed_002, GameItemID.Feed_004, GameItemID.Feed_007 });
            mUnlikeEat.Add(GameCharacterID.Character_3, new List<GameItemID>() { GameItemID.Feed_008, GameItemID.Feed_009 });
            mUnlikeEat.Add(GameCharacterID.Character_4, new List<GameItemID>() { GameItemID.Feed_001, GameItemID.Feed_002, GameItemID.Feed_004, GameItemID.Feed_007 });
        }
        public bool LikeEat(GameItemID pID)
        {
            // Indexes by the current character directly, so a character with no entry throws
            // KeyNotFoundException. All four characters have an entry.
            if (mUnlikeEat[m_CurCharaterID].Contains(pID))
            {
                return false;
            }

            return true;
        }

        private Dictionary<GameCharacterTypes, string[]> mGameDesignDressInfos;

        /// <summary>
        /// An unknown role logs an error and returns an empty array, never null.
        /// </summary>
        public string[] GameDesignDressInfos(GameCharacterTypes pTypes)
        {
            if (mGameDesignDressInfos.ContainsKey(pTypes))
            {
                return mGameDesignDressInfos[pTypes];
            }

            Debug.LogError("can't find " + pTypes);
            return new string[] { };
        }

        Dictionary<GameCharacterTypes, Dictionary<RoleMegaTypes, float[]>> mGameDesignFaceliftInfos;
        /// <summary>
        /// Default part and item names per role. Ada wears a top and bottoms, the other three wear
        /// a dress, and all four share the same body, head and eyelash.
        /// </summary>
        private void InitDesignDressData()
        {
            mGameDesignDressInfos = new Dictionary<GameCharacterTypes, string[]>();
            mGameDesignDressInfos.Add(GameCharacterTypes.Ada, new string[] {
                "model_basic_001_body_001" ,
                "model_basic_001_head_001",
                "model_makeup_001_eyelash_001",
                "model_makeup_001_eyebrow_017",
                "model_makeup_001_eyecolor_017",
                "dressup_hair_item_016" ,
                "dressup_shoes_item_005",
                "dressup_tops_item_006" ,
                "dressup_bottoms_item_007" });
            mGameDesignDressInfos.Add(GameCharacterTypes.Bella, new string[] {
                "model_basic_001_body_001" ,
                "model_basic_001_head_001",
                "model_makeup_001_eyelash_001",
                "model_makeup_001_eyebrow_016",
                "model_makeup_001_eyecolor_004",
                "dressup_hair_item_003" ,
                "dressup_shoes_item_022",
                "dressup_dress_item_006" });

            mGameDesignDressInfos.Add(GameCharacterTypes.Kelly, new string[] {
                "model_basic_001_body_001" ,
                "model_basic_001_head_001",
                "model_makeup_001_eyelash_001",
                "model_makeup_001_eyebrow_010",
                "model_makeup_001_eyecolor_016",
                "dressup_hair_item_011" ,
                "dressup_shoes_item_019",
                "dressup_dress_item_018" });

            mGameDesignDressInfos.Add(GameCharacterTypes.Regina, new string[] {
                "model_basic_001_body_001" ,
                "model_basic_001_head_001",
                "model_makeup_001_eyelash_001",
                "model_makeup_001_eyebrow_004",
                "model_makeup_001_eyecolor_003",
                "dressup_hair_item_007" ,
                "dressup_shoes_item_002",
                "dressup_dress_item_009" });
        }

        /// <summary>
        /// True if any role's default list contains this exact ID. For example,
        /// "model_basic_001_body_001" matches every role.
        /// </summary>
        public bool IsDefaultDress(string pDressId)
        {
            foreach (var item in mGameDesignDressInfos)
            {
                for (int j = 0; j < item.Value.Length; j++)
                {
                    if (item.Value[j] == pDressId)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the stored dictionary itself rather than a copy, so changes by a caller affect
        /// later lookups. An unknown role logs an error and gets a new empty dictionary.
        /// </summary>
        public Dictionary<RoleMegaTypes, float[]> GameDesignFaceliftInfos(GameCharacterTypes pTypes)
        {
            if (mGameDesignFaceliftInfos.ContainsKey(pTypes))
            {
                return mGameDesignFaceliftInfos[pTypes];
            }

            Debug.LogError("can't find " + pTypes);
            return new Dictionary<RoleMegaTypes, float[]>();
        }

        /// <summary>
        /// Each role gets the same four part types with three values each. Ada's values are all
        /// zero, and each other role sets a different single slot to 100.
        /// </summary>
        private void InitDesignfaceliftFata()
        {
            mGameDesignFaceliftInfos = new Dictionary<GameCharacterTypes, Dictionary<RoleMegaTypes, float[]>>();
            Dictionary<RoleMegaTypes, float[]> _info = null;

            _info = new Dictionary<RoleMegaTypes, float[]>();
            _info.Add(RoleMegaTypes.Head, new float[3] { 0f, 0f, 0f });
            _info.Add(RoleMegaTypes.Eyecolor, new float[3] { 0f, 0f, 0f });
            _info.Add(RoleMegaTypes.Eyebrow, new float[3] { 0f, 0f, 0f });
            _info.Add(RoleMegaTypes.Eyelash, new float[3] { 0f, 0f, 0f });
            mGameDesignFaceliftInfos.Add(GameCharacterTypes.Ada, _info);

            _info = new Dictionary<RoleMegaTypes, float[]>();
            _info.Add(RoleMegaTypes.Head, new float[3] { 100f, 0f, 0f });
            _info.Add(RoleMegaTypes.Eyecolor, new float[3] { 100f, 0f, 0f });
            _info.Add(RoleMegaTypes.Eyebrow, new float[3] { 100f, 0f, 0f });
            _info.Add(RoleMegaTypes.Eyelash, new float[3] { 100f, 0f, 0f });
            mGameDesignFaceliftInfos.Add(GameCharacterTypes.Bella, _info);

            _info = new Dictionary<RoleMegaTypes, float[]>();
            _info.Add(RoleMegaTypes.Head, new float[3] { 0f, 100f, 0f });
            _info.Add(RoleMegaTypes.Eyecolor, new float[3] { 0f, 100f, 0f });
            _info.Add(RoleMegaTypes.Eyebrow, new float[3] { 0f, 100f, 0f });
            _info.Add(RoleMegaTypes.Eyelash, new float[3] { 0f, 100f, 0f });
            mGameDesignFaceliftInfos.Add(GameCharacterTypes.Kelly, _info);

            _info = new Dictionary<RoleMegaTypes, float[]>();
            _info.Add(RoleMegaTypes.Head, new float[3] { 0f, 0f, 100f });
            _info.Add(RoleMegaTypes.Eyecolor, new float[3] { 0f, 0f, 100f });
            _info.Add(RoleMegaTypes.Eyebrow, new float[3] { 0f, 0f, 100f });
            _info.Add(RoleMegaTypes.Eyelash, new float[3] { 0f, 0f, 100f });
            mGameDesignFaceliftInfos.Add(GameCharacterTypes.Regina, _info);
        }

        private Dictionary<GameCharacterTypes, Color> mGameDesignColorInfosByColor;
        private Dictionary<GameCharacterTypes, Dictionary<RoleMegaTypes, string>> mGameDesignColorInfosByTexture;
        /// <summary>
        /// An unknown role logs an error and returns white.
        /// </summary>
        public Color GameDesignSkinColorByColor(GameCharacterTypes pType)
        {
            if (mGameDesignColorInfosByColor.ContainsKey(pType))
            {
                return mGameDesignColorInfosByColor[pType];
            }
            Debug.LogError("can't find");
            return Color.white;
        }

        /// <summary>
        /// Unlike the other role getters, an unknown role returns null, so callers must check for
        /// it.
        /// </summary>
        public Dictionary<RoleMegaTypes, string> GameDesignSkinColorByTexture(GameCharacterTypes pType)
        {
            if (mGameDesignColorInfosByTexture.ContainsKey(pType))
            {
                return mGameDesignColorInfosByTexture[pType];
            }
            Debug.LogError("can't find");
            return null;
        }

        /// <summary>
        /// Each role gets one tint color and a pair of texture paths for Body and Head. No other
        /// part type has a texture path.
        /// </summary>
        private void InitDesignColorInfos()
        {
            mGameDesignColorInfosByColor = new Dictionary<GameCharacterTypes, Color>();

            mGameDesignColorInfosByColor.Add(GameCharacterTypes.Ada, Color.black);
            mGameDesignColorInfosByColor.Add(GameCharacterTypes.Bella, Color.red);
            mGameDesignColorInfosByColor.Add(GameCharacterTypes.Kelly, Color.green);
            mGameDesignColorInfosByColor.Add(GameCharacterTypes.Regina, Color.blue);

            mGameDesignColorInfosByTexture = new Dictionary<GameCharacterTypes, Dictionary<RoleMegaTypes, string>>();

            Dictionary<RoleMegaTypes, string> _info = null;
            _info = new Dictionary<RoleMegaTypes, string>();
            _info.Add(RoleMegaTypes.Body, "Skin/body_000");
            _info.Add(RoleMegaTypes.Head, "Skin/head_000");
            mGameDesignColorInfosByTexture.Add(GameCharacterTypes.Ada, _info);

            _info = new Dictionary<RoleMegaTypes, string>();
            _info.Add(RoleMegaTypes.Body, "Skin/body_001");
            _info.Add(RoleMegaTypes.Head, "Skin/head_001");
            mGameDesignColorInfosByTexture.Add(GameCharacterTypes.Bella, _info);

            _info = new Dictionary<RoleMegaTypes, string>();
            _info.Add(RoleMegaTypes.Body, "Skin/body_002");
            _info.Add(RoleMegaTypes.Head, "Skin/head_002");
            mGameDesignColorInfosByTexture.Add(GameCharacterTypes.Kelly, _info);

            _info = new Dictionary<RoleMegaTypes, string>();
            _info.Add(RoleMegaTypes.Body, "Skin/body_003");
            _info.Add(RoleMegaTypes.Head, "Skin/head_003");
            mGameDesignColorInfosByTexture.Add(GameCharacterTypes.Regina, _info);
        }

        private Dictionary<RoleMegaTypes, string> mMegaMapping;
        /// <summary>
        /// Returns the stored prefix in lower case. An unknown type, such as Body, logs an error
        /// and returns string.Empty.
        /// </summary>
        public string MegaMapping(RoleMegaTypes pType)
        {
            if (mMegaMapping.ContainsKey(pType))
            {
                return mMegaMapping[pType].ToLower();
            }
            Debug.LogError("can't find");
            return string.Empty;
        }

        /// <summary>
        /// Only the four facial part types have a prefix.
        /// </summary>
        private void InitMegaMapping()
        {
            mMegaMapping = new Dictionary<RoleMegaTypes, string>();
            mMegaMapping.Add(RoleMegaTypes.Head, "head_");
            mMegaMapping.Add(RoleMegaTypes.Eyecolor, "eyecolor_");
            mMegaMapping.Add(RoleMegaTypes.Eyebrow, "eyebrow_");
            mMegaMapping.Add(RoleMegaTypes.Eyelash, "eyelash_");
        }

        /// <summary>
        /// Returns true for every ID, so every role counts as released.
        /// </summary>
        public bool IsRoleReleased(GameCharacterID ID)
        {
            return true;
        }
        #endregion
    }
}
