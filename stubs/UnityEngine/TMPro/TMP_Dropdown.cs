// Stand-in for Unity, written for these scripts. A dropdown whose list is made from its template.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Dropdown : Selectable
    {
        public RectTransform template;
        public TMP_Text captionText;
        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        private int _value;
        [NonSerialized] private GameObject _list;

        public int value
        {
            get => _value;
            set
            {
                var clamped = Mathf.Clamp(value, 0, Mathf.Max(0, options.Count - 1));
                if (clamped != _value)
                {
                    _value = clamped;
                    RefreshShownValue();
                    onValueChanged.Invoke(clamped);
                }
            }
        }

        public void RefreshShownValue()
        {
            if (captionText != null)
            {
                captionText.text = _value < options.Count ? options[_value].text : "";
            }
        }

        /// <summary>
        /// Opens the list; Unity's dropdown also puts a blocker behind it so that a click elsewhere
        /// closes it, which this stub does not.
        /// </summary>
        internal override bool Submit()
        {
            if (_list != null || template == null)
            {
                return false;
            }
            _list = Instantiate(template.gameObject, template.parent);
            _list.name = "Dropdown List";
            var scroll = Find<ScrollRect>(_list.transform);
            var item = Find<Toggle>(scroll.content);
            var height = item.GetComponent<RectTransform>().rect.height;
            var items = new List<Toggle>();
            for (var i = 0; i < options.Count; i++)
            {
                var copy = Instantiate(item, item.transform.parent);
                copy.gameObject.name = "Item " + i + ": " + options[i].text;
                var label = Find<TMP_Text>(copy.transform);
                if (label != null)
                {
                    label.text = options[i].text;
                }
                copy.SetIsOnWithoutNotify(i == _value);
                var position = copy.transform.localPosition;
                copy.transform.localPosition = new Vector3(position.x, -(i + 0.5f) * height, position.z);
                var index = i;
                copy.onValueChanged.AddListener(_ => OnItem(index));
                items.Add(copy);
            }
            for (var i = 0; i < items.Count; i++)
            {
                items[i].navigation = new Navigation
                {
                    selectOnUp = i > 0 ? items[i - 1] : null,
                    selectOnDown = i + 1 < items.Count ? items[i + 1] : null
                };
            }
            scroll.content.sizeDelta = new Vector2(scroll.content.sizeDelta.x, items.Count * height);
            item.gameObject.SetActive(false);
            _list.SetActive(true);
            if (items.Count > 0 && EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(items[Mathf.Min(_value, items.Count - 1)].gameObject);
            }
            return true;
        }

        private void OnItem(int index)
        {
            value = index;
            Hide();
            if (EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(gameObject);
            }
        }

        /// <summary>
        /// Destroys the list at once; Unity's dropdown fades it out and destroys it after a short
        /// delay.
        /// </summary>
        private void Hide()
        {
            if (_list != null)
            {
                _list.SetActive(false);
                Destroy(_list);
            }
            _list = null;
        }

        private void OnDisable()
        {
            Hide();
        }

        private static T Find<T>(Transform root) where T : Component
        {
            var found = root.GetComponent<T>();
            for (var i = 0; found == null && i < root.childCount; i++)
            {
                found = Find<T>(root.GetChild(i));
            }
            return found;
        }

        public class OptionData
        {
            public string text;
        }
    }
}
