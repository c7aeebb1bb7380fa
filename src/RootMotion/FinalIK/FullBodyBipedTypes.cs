/*
 * Enumerations naming the four limb chains and the nine effectors of a full-body biped, for use as
 * serialized inspector values.
 */
namespace RootMotion.FinalIK {

    [System.Serializable]
    public enum FullBodyBipedChain
    {
        LeftArm,
        RightArm,
        LeftLeg,
        RightLeg
    }

    [System.Serializable]
    public enum FullBodyBipedEffector
    {
        Body,
        LeftShoulder,
        RightShoulder,
        LeftThigh,
        RightThigh,
        LeftHand,
        RightHand,
        LeftFoot,
        RightFoot
    }

}
