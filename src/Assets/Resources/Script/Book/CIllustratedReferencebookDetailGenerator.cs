/*
 * Builds the detail window for one cat in the illustrated reference book. Generate clones the
 * prefDetail prefab and fills its height, weight, hobby and description labels, its animated
 * sprite and its name sprite. The text comes from four parallel static tables of 19 entries, all
 * indexed by the same cat index. Each child is looked up by name and skipped if the prefab lacks
 * it, so a prefab may carry any subset of these parts. The tables are also exposed through static
 * getters for other code to read.
 */
using UnityEngine;

public class CIllustratedReferencebookDetailGenerator : MonoBehaviour {

    /// <summary>
    /// The prefab is cloned on every Generate call and must contain a Camera/Anchor path, because
    /// all the later lookups start from that anchor.
    /// </summary>
    [SerializeField]
    GameObject prefDetail;

    /// <summary>
    /// Entry i belongs to cat i, the same slot as in weight, hobby and description. The four tables
    /// must keep the same length and order.
    /// </summary>
    static string[] height = {
                                "1m",
                                "2m",
                                "3m",
                                "4m",
                                "5m",
                                "6m",
                                "7m",
                                "8m",
                                "9m",
                                "10m",
                                "11m",
                                "12m",
                                "13m",
                                "14m",
                                "15m",
                                "16m",
                                "17m",
                                "18m",
                                "19m",
                            };
    /// <summary>
    /// Returns the array itself rather than a copy, so writing into it changes the text that every
    /// later Generate shows.
    /// </summary>
    public static string[] Height {
        get {
            return height;
        }
    }
    /// <summary>
    /// Weight text per cat, indexed like height.
    /// </summary>
    static string[] weight = {
                                "1k",
                                "2k",
                                "3k",
                                "4k",
                                "5k",
                                "6k",
                                "7k",
                                "8k",
                                "9k",
                                "10k",
                                "11k",
                                "12k",
                                "13k",
                                "14k",
                                "15k",
                                "16k",
                                "17k",
                                "18k",
                                "19k",
                            };
    public static string[] Weight {
        get {
            return weight;
        }
    }
    /// <summary>
    /// Hobby text per cat, indexed like height.
    /// </summary>
    static string[] hobby = {
                                "1しゅみ",
                                "2しゅみ",
                                "3しゅみ",
                                "4しゅみ",
                                "5しゅみ",
                                "6しゅみ",
                                "7しゅみ",
                                "8しゅみ",
                                "9しゅみ",
                                "10しゅみ",
                                "11しゅみ",
                                "12しゅみ",
                                "13しゅみ",
                                "14しゅみ",
                                "15しゅみ",
                                "16しゅみ",
                                "17しゅみ",
                                "18しゅみ",
                                "19しゅみ",
                            };
    public static string[] Hobby {
        get {
            return hobby;
        }
    }
    /// <summary>
    /// One description per cat. The embedded \n breaks fix where the label wraps its lines.
    /// </summary>
    static string[] description = {
                                "普通の子ネコ。\n好奇心旺盛で食べ盛り。\nつぶらな瞳の奥には強い決意\nが秘められている。\n成長が楽しみだ。",
                                "赤くなったネコ。\nリンゴのアントシアニンが\n影響しているらしい。\nまだまだ食べ盛りだ。",
                                "ハイテンションなネコ。\n色は落ち着いたが今度は\n行動が落ち着かない。\n得意なジャンプは背面跳び。",
                                "不思議な色のぶちネコ。\n歩きたいと思っているが、\nまだまだ立つことでも\n精一杯で転んでばかり。",
                                "コップが大好きなネコ。\n気に入ったものがあるとすぐ\n持ち帰ってコップの中に隠す\n困った習性を持っている。",
                                "緑に染まったぶちネコ。\n歩くことをやめた。\n諦めることも大人への\n第一歩だと悟ったようだ。",
                                "ぽっちゃりしたネコ。\n甘いものの食べ過ぎで体重が\n増えてきた。最近ではよく\nタヌキに間違われるようだ。",
                                "味に目覚めたグルメなネコ。\nコックの恰好をしているが、\n実は食べることが専門で特に\n料理ができるわけではない。",
                                "小銭入れになったネコ。\nお金を貯めることは大切だと\n若いうちから理解し少しづつ\n小銭を集めている。お金に\n余裕ができると調子にのる。",
                                "いつもゴロゴロしているネコ。\n絶対に働かないという強い\n意思を持っている。自分は\n本気を出せばなんでもできる\nと思っている困ったネコ。",
                                "翼の生えたネコ。\nこの大空に翼を広げたいと\n思っていたら翼が広がった。\n翼で飛び立たない理由には\n大人の事情が絡んでいる。",
                                "おしゃれをしているネコ。\nかわいい洋服が大好きで、\nいつかファッションリーダー\nになりたいと思っている。\nしかし性別は誰も知らない。",
                                "月の上のネコ。\n月の上にいるからなのか妙に\n上から目線の物言いをする。\n月にはウサギがいると言うと\nすごい勢いで反論してくる。",
                                "お魚が大好きなネコ。\nネコはネコらしくあるべきと\n思い、魚を口にしたところ\nやはり美味しかったらしい。\n手に持つ魚はピッチピチだ。",
                                "小判になったねこ。\nお金を貯めすぎてついには\n自らがお金になった。\n金は人を鬼にすると言うが\nネコは小判にしたようだ。",
                                "ヒーローになったネコ。\n本気をだしたらこうなった。\n正義のために生きるのはいい\nことだが、結局働いていない\nことには変わりはない。",
                                "こいのぼりにはいったネコ。\nみずから羽ばたくことをやめ\n風に身を任せながら生きて\nいくことにしたらしい。\nビバ、自由。",
                                "奇抜なファッションのネコ。\nセンスをみがき続けた結果、\nついに他人の理解を超えた。\nしかしながら、いつの時代も\n天才とは孤独なものなのだ。",
                                "雷神になったネコ。\n天気を操ることができる。\nチャームポイントのアフロは\n実はこの前拾ったパーティー\n用のカツラなんだとか。",
                            };
    public static string[] Description {
        get {
            return description;
        }
    }
    /// <summary>
    /// index must be below 19, the table length, or the array lookups throw. The caller owns the
    /// returned clone.
    /// </summary>
    public GameObject Generate(byte index) {
        GameObject obj = (GameObject)Instantiate(prefDetail);
        GameObject anchor = obj.transform.FindChild("Camera/Anchor").gameObject;
        Transform nestHeightLabel = anchor.transform.FindChild("heightLabel");
        // A missing child makes Unity's Transform test false, so that label is simply left as the
        // prefab has it.
        if(nestHeightLabel) {
            // Every label text begins with the same [000000] prefix. For example, index 2 shows
            // "[000000]たかさ:3m".
            nestHeightLabel.GetComponent<UILabel>().text = "[000000]たかさ:" + height[index];
        }
        Transform nestWeightLabel = anchor.transform.FindChild("weightLabel");
        if(nestWeightLabel) {
            nestWeightLabel.GetComponent<UILabel>().text = "[000000]おもさ:" + weight[index];
        }
        Transform nestHobbyLabel = anchor.transform.FindChild("hobbyLabel");
        if(nestHobbyLabel) {
            nestHobbyLabel.GetComponent<UILabel>().text = "[000000]しゅみ:" + hobby[index];
        }
        Transform nestDescriptionLabel = anchor.transform.FindChild("descriptionLabel");
        if(nestDescriptionLabel) {
            nestDescriptionLabel.GetComponent<UILabel>().text = "[000000]" + description[index];
        }
        Transform nestSprite = anchor.transform.FindChild("Sprite");
        if(nestSprite) {
            // The sprite uses the same "cat" plus index atlas that the page buttons load. Its
            // starting frame name is the index in decimal followed by "00", so index 7 gives
            // "700".
            nestSprite.GetComponent<UISprite>().atlas = CAtlasRepository.GetAtlas("cat" + index);
            nestSprite.GetComponent<UISprite>().spriteName = index + "00";
            nestSprite.GetComponent<CNGUIAnimation>().catIndex = index;
        }
        Transform nestNameSprite = anchor.transform.FindChild("SpriteCatName");
        if(nestNameSprite) {
            // The name image is chosen by index, so index 12 shows "imgCatName12".
            nestNameSprite.GetComponent<UISprite>().spriteName = "imgCatName" + index;
        }
        return obj;
    }
}
