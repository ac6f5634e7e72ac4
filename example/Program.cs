// The start: builds the scene, then runs frames on typed commands, one a line (README).
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
public static class Program {
    static void Main () {
        Scene.Build();
        string line;
        while((line = Console.ReadLine()) != null){
            Console.Write(Run(line));
        }
    }
    public static string Run (string line) {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch(w.Length == 0 ? "" : w[0]){
        case "":
            return "";
        case "menu":
            UIManager.UISTATE state;
            if(w.Length < 2 || !Enum.TryParse(w[1], out state)){
                return "unknown screen\n";
            }
            UIManager.UIManagerScript.UpdateMenu(state);
            return "";
        case "send":
            GameObject go = w.Length < 3 ? null : GameObject.Find(w[1]);
            if(go == null){
                return "unknown object\n";
            }
            go.SendMessage(w[2], w.Length > 3 ? w[3] : null);
            return "";
        case "set":
            return w.Length < 3 ? "set Class.field VALUE\n" : Set(w[1], w[2]);
        case "wait":
            float seconds;
            if(w.Length < 2 || !float.TryParse(w[1], out seconds)){
                return "wait SECONDS\n";
            }
            for(int i = 0; i < Math.Round(seconds * 30); i++){
                Engine.Frame(1 / 30f);
            }
            return "";
        case "show":
            StringBuilder s = new StringBuilder();
            Show(s, UIManager.UIManagerScript.uiParent, "");
            s.AppendFormat("uiState={0} timeScale={1} isClickButton={2} golds={3} score={4} skillNum={5} life={6} blood={7}\n",
                UIManager.UIManagerScript.uiState, Time.timeScale, UIManager.isClickButton, UIManager.golds, UIManager.score,
                string.Join(",", UIManager.skillNum), PCManager.life, PCManager.blood);
            return s.ToString();
        }
        return "unknown command: " + w[0] + "\n";
    }
    // A static field or property of a game or engine class: int, bool, float or an int list "1,0,2".
    static string Set (string target, string value) {
        int dot = target.LastIndexOf('.');
        Type type = dot < 0 ? null : typeof(Program).Assembly.GetType(target.Substring(0, dot))
            ?? typeof(Program).Assembly.GetType("UnityEngine." + target.Substring(0, dot));
        MemberInfo m = type == null ? null : type.GetMember(target.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static).FirstOrDefault();
        FieldInfo f = m as FieldInfo;
        PropertyInfo p = m as PropertyInfo;
        if(f == null && (p == null || !p.CanWrite)){
            return "unknown field: " + target + "\n";
        }
        Type t = f != null ? f.FieldType : p.PropertyType;
        try{
            object v = t == typeof(int[]) ? value.Split(',').Select(int.Parse).ToArray() : Convert.ChangeType(value, t);
            if(f != null){
                f.SetValue(null, v);
            }else{
                p.SetValue(null, v);
            }
            return "";
        }catch(FormatException){
            return "not a " + t.Name + ": " + value + "\n";
        }
    }
    static void Show (StringBuilder s, Transform t, string indent) {
        foreach(Transform c in t.children.Where(c => c.gameObject.activeSelf)){
            Vector3 p = c.localPosition;
            s.Append(indent).Append(c.gameObject.name).AppendFormat(" ({0:0},{1:0},{2:0})", p.x, p.y, p.z);
            if(c.eulerAngles.z != 0){
                s.AppendFormat(" angle={0:0.#}", c.eulerAngles.z);
            }
            UIWidget wd = c.gameObject.GetComponent<UIWidget>();
            if(wd is UILabel){
                s.Append(" \"").Append(((UILabel)wd).text).Append('"');
            }
            UISprite sp = wd as UISprite;
            if(sp != null){
                s.Append(" sprite=").Append(sp.spriteName).Append(sp.fillAmount < 1 ? string.Format(" fill={0:0.##}", sp.fillAmount) : "");
            }
            if(wd is UITexture){
                s.AppendFormat(" size={0}x{1}", c.localScale.x, c.localScale.y);
            }
            if(wd != null){
                s.AppendFormat(" alpha={0:0.##}", wd.alpha).Append(wd.enabled ? "" : " off");
            }
            Animation a = c.gameObject.GetComponent<Animation>();
            if(a != null && a.IsPlaying("Button")){
                s.Append(" playing Button");
            }
            AudioSource au = c.gameObject.GetComponent<AudioSource>();
            if(au != null && au.isPlaying){
                s.Append(" sound on");
            }
            s.Append('\n');
            Show(s, c, indent + "  ");
        }
    }
}
