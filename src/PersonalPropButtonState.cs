/*
 * Adds nothing to DressButtonState. PersonalPropDragButton loads it under this type.
 */
using UnityEngine;
using TabTale;

public class PersonalPropButtonState : DressButtonState {
    
    
}
