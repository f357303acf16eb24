/*
 * Plain data holder for a dressable person: bone transform, name, type, index and starting dress
 * group.
 */
using UnityEngine;

namespace TabTale.Zenmenia {
    public class TallenorCharacterData {
        public Transform targetBoneTrans;
        public string targetPersonName;
        public DressPersonType targetPersonType;
        public int targetPersonIndex;
        public GameDressGroup initDressGroup = GameDressGroup.None;
    }
}
