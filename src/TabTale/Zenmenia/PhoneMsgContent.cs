/*
 * Serializable data for a phone message: a named, typed message with a transform and content
 * items. Each item has a sender, content and button localization strings, and a scene ID for an
 * optional jump.
 */
using System;
using UnityEngine;

namespace TabTale.Zenmenia
{
    [Serializable]
    public class PhoneMsgContent
    {
        public string name;
        public PhoneMsgType type;
        public Transform trans;
        public PhoneContentItem[] content;
    }

    [Serializable]
    public class PhoneContentItem
    {
        public string contentLocalization;
        // 当前消息结束后是否有按钮，可选择跳转场景
        public GameSceneID btnSceneId;
        public PhoneSenderType sender;
        public string[] btnLocalization;
    }
}
