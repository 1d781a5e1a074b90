/*
 * Stores each pet's level and forwards calls to the four jPet instances. Levels are saved per pet
 * under "PetData_Level" plus the PetType name and read as 0 when absent. refeshPet, setPetTimeZero
 * and restartTimer each forward to all four pets in order.
 */
using UnityEngine;

public class jPetManager : MonoBehaviour {

    /// <summary>
    /// Adding the enum to the string uses its name, so the dolphin's key is
    /// "PetData_LevelPetType_Dolphin".
    /// </summary>
    private static string PetData_Level = "PetData_Level";

    public enum PetType
    {
        /// <summary>
        /// Values match jPet.petIndex, which jPet casts to this enum.
        /// </summary>
        PetType_Dolphin = 1,
        PetType_Parrot = 2,
        PetType_RubberDuck = 3,
        PetType_Mermaid = 4
    }

    public static int PetData_Count = 4;
    public static int PetData_MaxLevel = 5;

    public jPet object_Pet1;
    public jPet object_Pet2;
    public jPet object_Pet3;
    public jPet object_Pet4;

    public static int getPetLevel(PetType index)
    {
        if (!ES2.Exists(PetData_Level + index))
        {
            return 0;
        }

        return ES2.Load<int>(PetData_Level + index);
    }

    /// <summary>
    /// Each save refreshes the premium box when the main scene is active, then calls
    /// jParseManager's setUserData.
    /// </summary>
    public static void setPetLevel(int level, PetType index)
    {
        ES2.Save<int>(level, PetData_Level + index);

        if (jUIManager.inst.cur_scene == jUIManager.SCENELIST.scMain)
        {
            jMainManager.inst.refreshPremiumBox();
        }

        jParseManager.inst.setUserData();

    }

    /// <summary>
    /// Starts from 0 for a pet with no saved level, so the first call stores 1.
    /// </summary>
    public static void addPetLevel(PetType index)
    {
        int curLevel = 0;

        if (ES2.Exists(PetData_Level + index))
        {
            curLevel = ES2.Load<int>(PetData_Level + index);
        }

        curLevel += 1;
        setPetLevel(curLevel, index);
    }

    public void refeshPet() {

        object_Pet1.refreshPet();
        object_Pet2.refreshPet();
        object_Pet3.refreshPet();
        object_Pet4.refreshPet();
    }

    public void setPetTimeZero() {
        object_Pet1.setTimeZero();
        object_Pet2.setTimeZero();
        object_Pet3.setTimeZero();
        object_Pet4.setTimeZero();
    }

    public void restartTimer() {
        object_Pet1.startTimer();
        object_Pet2.startTimer();
        object_Pet3.startTimer();
        object_Pet4.startTimer();

    }
}
