/*
 * Maps each cat type to a container of weighted comment sprite names, built once in the static
 * constructor. Types 0 to 18 are filled, and within each type all weights are equal, so every
 * sprite of a type is equally likely. Totals vary: 1000 for types 0 to 10 and 13, 800 for 16, 1400
 * for 11, 12, 14 and 15, and 1600 for 17 and 18. Each draw sums the weights itself, so the totals
 * need not match.
 */
using System.Collections.Generic;

public static class CGetItemMessageContainerManager 
{
    private static readonly Dictionary<int, CGetItemMessageContainer> _getItemMessageContainerDictionary;

    /// <summary>
    /// Runs once before the first access to the class, so every lookup sees the full table.
    /// </summary>
    static CGetItemMessageContainerManager() {
        _getItemMessageContainerDictionary = new Dictionary<int, CGetItemMessageContainer>();

		// Type 0 has a single entry, so it always yields the same sprite.
		AddModel(0, 1000, "imgComment0_0");

        AddModel(1, 250, "imgComment1_0");
        AddModel(1, 250, "imgComment1_1");
        AddModel(1, 250, "imgComment1_2");
        AddModel(1, 250, "imgComment1_3");

        AddModel(2, 250, "imgComment2_0");
        AddModel(2, 250, "imgComment2_1");
        AddModel(2, 250, "imgComment2_2");
        AddModel(2, 250, "imgComment2_3");

        AddModel(3, 250, "imgComment3_0");
        AddModel(3, 250, "imgComment3_1");
        AddModel(3, 250, "imgComment3_2");
        AddModel(3, 250, "imgComment3_3");

        AddModel(4, 250, "imgComment4_0");
        AddModel(4, 250, "imgComment4_1");
        AddModel(4, 250, "imgComment4_2");
        AddModel(4, 250, "imgComment4_3");

        AddModel(5, 250, "imgComment5_0");
        AddModel(5, 250, "imgComment5_1");
        AddModel(5, 250, "imgComment5_2");
        AddModel(5, 250, "imgComment5_3");

        AddModel(6, 250, "imgComment6_0");
        AddModel(6, 250, "imgComment6_1");
        AddModel(6, 250, "imgComment6_2");
        AddModel(6, 250, "imgComment6_3");

		// Types 7 to 18 use weight 200, with four to eight entries per type.
		AddModel(7, 200, "imgComment7_0");
		AddModel(7, 200, "imgComment7_1");
		AddModel(7, 200, "imgComment7_2");
		AddModel(7, 200, "imgComment7_3");
		AddModel(7, 200, "imgComment7_4");

		AddModel(8, 200, "imgComment8_0");
		AddModel(8, 200, "imgComment8_1");
		AddModel(8, 200, "imgComment8_2");
		AddModel(8, 200, "imgComment8_3");
		AddModel(8, 200, "imgComment8_4");

		AddModel(9, 200, "imgComment9_0");
		AddModel(9, 200, "imgComment9_1");
		AddModel(9, 200, "imgComment9_2");
		AddModel(9, 200, "imgComment9_3");
		AddModel(9, 200, "imgComment9_4");

		AddModel(10, 200, "imgComment10_0");
		AddModel(10, 200, "imgComment10_1");
		AddModel(10, 200, "imgComment10_2");
		AddModel(10, 200, "imgComment10_3");
		AddModel(10, 200, "imgComment10_4");

		AddModel(11, 200, "imgComment11_0");
		AddModel(11, 200, "imgComment11_1");
		AddModel(11, 200, "imgComment11_2");
		AddModel(11, 200, "imgComment11_3");
		AddModel(11, 200, "imgComment11_4");
		AddModel(11, 200, "imgComment11_5");
		AddModel(11, 200, "imgComment11_6");

		AddModel(12, 200, "imgComment12_0");
		AddModel(12, 200, "imgComment12_1");
		AddModel(12, 200, "imgComment12_2");
		AddModel(12, 200, "imgComment12_3");
		AddModel(12, 200, "imgComment12_4");
		AddModel(12, 200, "imgComment12_5");
		AddModel(12, 200, "imgComment12_6");

		AddModel(13, 200, "imgComment13_0");
		AddModel(13, 200, "imgComment13_1");
		AddModel(13, 200, "imgComment13_2");
		AddModel(13, 200, "imgComment13_3");
		AddModel(13, 200, "imgComment13_4");

		AddModel(14, 200, "imgComment14_0");
		AddModel(14, 200, "imgComment14_1");
		AddModel(14, 200, "imgComment14_2");
		AddModel(14, 200, "imgComment14_3");
		AddModel(14, 200, "imgComment14_4");
		AddModel(14, 200, "imgComment14_5");
		AddModel(14, 200, "imgComment14_6");

		AddModel(15, 200, "imgComment15_0");
		AddModel(15, 200, "imgComment15_1");
		AddModel(15, 200, "imgComment15_2");
		AddModel(15, 200, "imgComment15_3");
		AddModel(15, 200, "imgComment15_4");
		AddModel(15, 200, "imgComment15_5");
		AddModel(15, 200, "imgComment15_6");

		AddModel(16, 200, "imgComment16_0");
		AddModel(16, 200, "imgComment16_1");
		AddModel(16, 200, "imgComment16_2");
		AddModel(16, 200, "imgComment16_3");

		AddModel(17, 200, "imgComment17_0");
		AddModel(17, 200, "imgComment17_1");
		AddModel(17, 200, "imgComment17_2");
		AddModel(17, 200, "imgComment17_3");
		AddModel(17, 200, "imgComment17_4");
		AddModel(17, 200, "imgComment17_5");
		AddModel(17, 200, "imgComment17_6");
		AddModel(17, 200, "imgComment17_7");

		AddModel(18, 200, "imgComment18_0");
		AddModel(18, 200, "imgComment18_1");
		AddModel(18, 200, "imgComment18_2");
		AddModel(18, 200, "imgComment18_3");
		AddModel(18, 200, "imgComment18_4");
		AddModel(18, 200, "imgComment18_5");
		AddModel(18, 200, "imgComment18_6");
		AddModel(18, 200, "imgComment18_7");
	}
	
    static void AddModel(int catType, int probability, string textureName) {
        // The first model for a type creates its container; later ones append, and a repeated name
        // becomes a separate entry with its own weight.
        if (_getItemMessageContainerDictionary.ContainsKey(catType) == false) {
            _getItemMessageContainerDictionary.Add(catType, new CGetItemMessageContainer());
        }
		_getItemMessageContainerDictionary[catType].AddData(probability, textureName);
	}

    public static CGetItemMessageContainer GetGetItemMessageContainerByCatType(int catType) {
        // The indexer throws KeyNotFoundException for a cat type with no models, that is, any type
        // outside 0 to 18.
        return _getItemMessageContainerDictionary[catType];
    }

}
