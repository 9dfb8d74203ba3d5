/*
 * Loads fish placement tables from the text assets of the base class. Each asset becomes one
 * tagFishData array of type and position, added to fishList in textList order.
 */
using UnityEngine;
using System.Collections;

public class CFishDataReader : CTextReader {
		
	// 魚情報のデータ構造
	public struct tagFishData{
		byte type;		// 種類
		Vector2 pos;	// 位置
		

		public byte Type{
			get{return type;}
			set{type=value;}
		}
		
		public Vector2 Pos{
			get{return pos;}
			set{pos=value;}
		}
	}
	
	public ArrayList fishList;
	
	
	// Use this for initialization
	void Start () {
		
		// fishList must exist before LoadTable adds to it.
		fishList = new ArrayList();

		LoadTextData();
		LoadTable();
		
		
	}
	
	protected override void LoadTable(){
		
		for(int c=0; c<textList.Length; c++){
			// RemoveEmptyEntries drops blank lines, so each remaining line such as "2,1.5,3"
			// becomes type 2 at (1.5, 3).
			string[] str1 = textList[c].text.Split(new char[]{'\n', '\u0001'}, System.StringSplitOptions.RemoveEmptyEntries);
			
			int cnt=0;
			for(int i=0; i<str1.Length; i++){
				if(str1[i] != string.Empty){
					cnt++;
				}
			}
			
			tagFishData[] t = new tagFishData[cnt];
			
			for(int i=0; i<t.Length; i++){
				
				string[] str2= str1[i].Split(new char[]{',', '\u0001'});

				t[i].Type = byte.Parse(str2[0]);
				t[i].Pos = new Vector2( float.Parse(str2[1]), float.Parse(str2[2]));
				
			}
			
			fishList.Add (t);
			
		}
		return;
	}

	public int[] GetFishProbabilutyTable(){

		// Fixed weights totalling 1000.
		return new int[]{ 350, 300, 300, 50 };
	}

	
}
