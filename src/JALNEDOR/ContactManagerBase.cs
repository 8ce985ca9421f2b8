/*
 * Base for a contact form that composes a support mail and hands it to the device's mail app
 * through a mailto URL. Subclasses provide the localized texts and categories. Initialize runs on
 * every enable, writes those texts into the UI, hides the error label and refills the dropdown.
 * OpenMailer checks and rewrites the entered address, builds the subject and body from the chosen
 * category plus device details, percent-escapes both and opens the URL. The recipient comes from
 * PlayerPrefs and falls back to the serialized default.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

namespace JALNEDOR
{
	public abstract class ContactManagerBase : MonoBehaviour 
	{
        [SerializeField] protected Dropdown _dropdown;
        [SerializeField] protected InputField _gmailInputField;
        [SerializeField] protected Text _titleText;
        [SerializeField] protected Text _descriptionText;
        [SerializeField] protected Text _exampleMailAddressText;
        [SerializeField] protected Text _errorText;
        [SerializeField] protected string _mailAddressDfault = "contact@support.example";

        protected int _nowSelectToggleIndex = 0;
        protected int _dropDownIndex = 0;

        /// <summary>
        /// Key is built from the runtime type, e.g. "ContactManager.MailAddressKey" for
        /// ContactManager, so each subclass stores its own address.
        /// </summary>
        protected virtual string MailAddressKey 
        { 
            get 
            { 
                return this.GetType().Name + ".MailAddressKey"; 
            } 
        }
		
        public virtual string MailAddress 
		{
			get
			{
				return PlayerPrefs.GetString(MailAddressKey, _mailAddressDfault);
			}
			set
			{
				PlayerPrefs.SetString(MailAddressKey, value);
			}
		}
        protected abstract string TitleText { get; }
        protected abstract string DescriptionText { get; }
        protected abstract string ErrorText { get; }
        protected abstract string ExampleMailAddress { get; }
        protected abstract string GenerateId { get; }
        protected abstract string PublicId { get; }
        protected abstract string Caution { get; }
        protected abstract KeyValuePair<string, string>[] Category { get; }

        public virtual void Initialize () 
		{
			if(_titleText!=null){
                _titleText.text = TitleText;
			}
			if(_descriptionText!=null){
                _descriptionText.text = DescriptionText;
			}
			if(_exampleMailAddressText!=null){
                _exampleMailAddressText.text = ExampleMailAddress;
			}
            if(_errorText != null){
                _errorText.text = ErrorText;
				_errorText.gameObject.SetActive(false);
			}
			SetDropDown(Category);		
		}

        protected virtual void OnEnable(){
            Initialize();
        }

		protected virtual void ErrorGmail(){
            // Returning while the label is visible keeps a second tap from stacking another hide
            // timer.
            if (_errorText == null || _errorText.gameObject.activeSelf) 
			{
				return;
			}
            _errorText.gameObject.SetActive(true);
            DelayProcess(2f, ()=>{_errorText.gameObject.SetActive(false);});
		}

        protected virtual void DelayProcess(float seconds, System.Action action)
        {
            StartCoroutine(DelayProcessThread(seconds, action));
        }

        protected virtual IEnumerator DelayProcessThread(float seconds, System.Action action)
        {
            if (action == null)
            {
                yield break;
            }
            // WaitForSeconds uses scaled time, so with timeScale at 0 the action waits until time
            // runs again.
            yield return new WaitForSeconds(seconds);
            action();
        }


        public virtual void OpenMailer()
        {
            // Rejects a missing field or label, an empty entry, or text identical to the example
            // hint.
            if (_gmailInputField == null
                || _exampleMailAddressText == null
                || _gmailInputField.text == _exampleMailAddressText.text
                || string.IsNullOrEmpty(_gmailInputField.text))
            {
                ErrorGmail();
                return;
            }

            //文字列判定　入力されたGmailが。。。
            int indexOf = _gmailInputField.text.IndexOf("@");
            if (indexOf > 0)
            {
                _gmailInputField.text = _gmailInputField.text.Substring(0, indexOf);
                _gmailInputField.text += "@gmail.com";
            }
            else if (indexOf == 0)
            {
                ErrorGmail();
                return;
            }
            else
            {
                _gmailInputField.text += "@gmail.com";
            }

            // The subject is the product name followed by the category in brackets, e.g. " 【Bug
            // report】".
            string subject = Application.productName;
            if (_dropdown != null)
            {
                subject = subject + " 【" + _dropdown.captionText.text + "】";
            }
            string deviceId = SystemInfo.deviceModel;
            string bodyText = string.Empty;
            KeyValuePair<string, string>[] array = Category;
            for (int i = 0, max = array.Length; i < max; i++)
            {
                // With no dropdown, or if no key matches the caption, the body template stays empty.
                if (_dropdown != null && array[i].Key == _dropdown.captionText.text)
                {
                    bodyText = array[i].Value;
                    break;
                }
            }
            // Body layout is the category template, a blank line, the Caution line, a blank line,
            // then one labelled line per detail.
            string body = bodyText 
                + System.Environment.NewLine + System.Environment.NewLine 
                + Caution
                + System.Environment.NewLine + System.Environment.NewLine;
            if (_gmailInputField != null)
            {
                body = body + "Gmail    : " + _gmailInputField.text + System.Environment.NewLine;
            }
            body = body
                + "UserID   : " + SaveData.GenerateId + System.Environment.NewLine
                + "Ver      : " + Application.version + System.Environment.NewLine
                + "OS       : " + SystemInfo.operatingSystem + System.Environment.NewLine
                + "Device   : " + deviceId + System.Environment.NewLine
                + "Language : " + Application.systemLanguage.ToString() + System.Environment.NewLine;
				
			// Escaping turns spaces, newlines and the brackets into percent codes so the text
			// survives as mailto query values.
			body=System.Uri.EscapeDataString (body);
			subject = System.Uri.EscapeDataString (subject);
			
			// Checked only after composing, so an empty stored address does nothing and shows no
			// error.
			if (string.IsNullOrEmpty(MailAddress)) 
			{
				return;
			}
			
            Application.OpenURL("mailto:" + MailAddress + "?subject=" + (string.IsNullOrEmpty(subject) ? string.Empty : subject) + "&body=" + (string.IsNullOrEmpty(body) ? string.Empty : body));
        }

        public virtual void OnValueChangedDropDown(int result){
        }
        public virtual void OnValueChangedInputField(string result){
        }
        public void OnValueChengeToggle(int index){
            _nowSelectToggleIndex = index;
        }

        public virtual void SetDropDown()
        {
            SetDropDown(Category);
        }

        /// <summary>
        /// Rebuilds the options from the category keys and reselects the index saved by
        /// ChangeDropDown, so the choice survives a re-enable. The caption is written directly from
        /// the key because the options list was replaced under the existing value.
        /// </summary>
        protected virtual void SetDropDown(params KeyValuePair<string, string>[] category){
            if(_dropdown == null){
                return;
            }
            _dropdown.options.Clear();
            for (int i = 0; i < category.Length; i++)
            {
                _dropdown.options.Add(new Dropdown.OptionData(category[i].Key));
            }

            _dropdown.value = _dropDownIndex;
            _dropdown.captionText.text = category[_dropdown.value].Key;
        }

        /// <summary>
        /// Records the current selection so the next SetDropDown restores it.
        /// </summary>
        public virtual void ChangeDropDown(){
            if(_dropdown == null){
                return;
            }
            _dropDownIndex = _dropdown.value;
        }
	}
}
