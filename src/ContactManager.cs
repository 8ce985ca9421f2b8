/*
 * Supplies the contact form and mail texts, in Japanese when Language.NowLanguage is Japanese and
 * in English for every other language. Each property builds its value on every read, so a language
 * change shows up the next time the form is initialised or a mail is composed.
 */
using UnityEngine;
using JALNEDOR;
using System.Collections.Generic;

public class ContactManager : ContactManagerBase
{
    /// <summary>
    /// Keys are the dropdown labels and values are the body templates. The base class picks a
    /// template by matching the dropdown caption against these keys, so if the language changes
    /// after SetDropDown, no key matches and the body template is left empty.
    /// </summary>
    protected override KeyValuePair<string, string>[] Category
    {
        get
        {
            if (Language.NowLanguage == Language.LANGUAGE.Japanese)
            {
                return new KeyValuePair<string, string>[] 
                {
                    new KeyValuePair<string, string>("バグ報告", "どのようなバグですか？\n・\n\nどのタイミングで発生しましたか？\n・\n\nその他ご自由に入力してください。\n・"),
                    new KeyValuePair<string, string>("課金未反映", "未反映の商品名・個数を入力してください。\n・"),
                    new KeyValuePair<string, string>("その他", "ご自由に入力してください。\n・")
                };
            }
            else
            {
                return new KeyValuePair<string, string>[] 
                {
                    new KeyValuePair<string, string>("Bug report", "How is this bug?\n･\n\nWhen it happened?\n･\n\nPlease input anything you want to tell us.\n･"),
                    new KeyValuePair<string, string>("Item not received", "Please input the item and its qty which didn't receive.\n･"),
                    new KeyValuePair<string, string>("Other", "Please type anything you want to .\n・")
                };
            }
        }
    }

    /// <summary>
    /// Both return fixed literal strings. The mail body reads its user ID from SaveData.GenerateId,
    /// not from these properties.
    /// </summary>
    protected override string GenerateId { get { return "GenerateId"; } }
    protected override string PublicId { get { return "PublicId"; } }
    protected override string TitleText
    {
        get
        {
            if(Language.NowLanguage == Language.LANGUAGE.Japanese){
                return "お問い合わせ";
            } else {
                return "Contact Us";
            }
        }
    }
    protected override string DescriptionText
    {
        get
        {
            if (Language.NowLanguage == Language.LANGUAGE.Japanese)
            {
                return "※未反映商品のお客様は\n購入した商品の再タップをお試しください。";
            }
            else
            {
                return "* Customers of unreflected products, please try re-tapping the items you bought.";
            }
        }
    }
    protected override string ErrorText
    {
        get {
            if (Language.NowLanguage == Language.LANGUAGE.Japanese)
            {
                return "Gmailアドレスを入力してください！";
            }
            else
            {
                return "Please enter the Gmail.";
            }
        }
    }
    protected override string ExampleMailAddress {
        get {
            if (Language.NowLanguage == Language.LANGUAGE.Japanese)
            {
                return "例:etc@gmail.com";
            }
            else
            {
                return "e.g.:etc@gmail.com";
            }
        }
    }
    /// <summary>
    /// Inserted into the mail body between the category template and the auto-filled Gmail, user
    /// ID, version, OS, device and language lines.
    /// </summary>
    protected override string Caution 
    { get {
            if (Language.NowLanguage == Language.LANGUAGE.Japanese)
            {
                return "--------- 以下の内容はそのままで ---------";
            }
            else
            {
                return "--------- The followings are as it below ---------";
            }
        } 
    }
}
