public partial class CDropGeneratorGenerator {

    //ドロップする数
    public class GenerateSpeed
    {
        /// <summary>
        /// Const, so callers compile in 50 and need recompiling when it changes.
        /// </summary>
        public const int Slow = 50;
    }

    //ドロップする物（dropPrefabの番号）
    public class DropFoodType
    {
        public const int CanFood = 0;
    }
}
