/*
 * Adds typed properties over the name and value attribute list of a profile. Each getter looks up
 * its attribute by key once and caches a typed copy in a field. Each setter finds or creates that
 * attribute, sets the typed value on the cached copy, then writes the copy back into the list by
 * name, since the cached object is separate from the list entry it was copied from.
 */
using System.Collections.Generic;

namespace Cylera.Social.Model
{
    public class SocialProfile : ProfileDetails
    {
        #region backing_fields
        /// <summary>
        /// Caches of typed copies of list entries; they stay null until first read or written and
        /// are not refreshed if the list is later replaced.
        /// </summary>
        protected AverageScoreAttribute averageScoreAttribute = null;
        protected PlayStyleAttribute playStyleAttribute = null;
        protected SkillLevelAttribute skillLevelAttribute = null;
        protected GolfFrequencyAttribute golfFrequencyAttribute = null;
        #endregion

        #region properties
        public float? AverageScore
        {
            get
            {                
                if(this.averageScoreAttribute == null) 
                {                        
                    // When no attribute with this key exists the field stays null and the getter
                    // returns null, so the lookup runs again on the next read.
                    TryGetProfileAttribute<AverageScoreAttribute>(AverageScoreAttribute.Key, out this.averageScoreAttribute);
                }
                return this.averageScoreAttribute?.AverageScore;                
            }
            set
            {                
                // For example, with a null list, setting 80 creates an "AverageScore" entry in a
                // new list, stores "80" in it, and the update finds it at index zero; setting null
                // then stores an empty string, which reads back as null.
                GetOrCreateProfileAttribute(AverageScoreAttribute.Key, ref this.averageScoreAttribute);
                this.averageScoreAttribute.AverageScore = value;
                UpdateProfileAttribute(this.averageScoreAttribute);
            }
        }
        
        public SkillLevel? SkillLevel
        {
            get
            {
                if(this.skillLevelAttribute == null) 
                {
                    TryGetProfileAttribute<SkillLevelAttribute>(SkillLevelAttribute.Key, out this.skillLevelAttribute);
                }                
                return this.skillLevelAttribute?.SkillLevel;
                
            }
            set
            {
                GetOrCreateProfileAttribute(SkillLevelAttribute.Key, ref this.skillLevelAttribute);
                this.skillLevelAttribute.SkillLevel = value;
                UpdateProfileAttribute(this.skillLevelAttribute);
            }
        }
        public GolfFrequency? GolfFrequency
        {
            get
            {
                if(this.golfFrequencyAttribute == null) {
                    TryGetProfileAttribute<GolfFrequencyAttribute>(GolfFrequencyAttribute.Key, out this.golfFrequencyAttribute);
                }
                return this.golfFrequencyAttribute?.GolfFrequency;
            }
            set
            {
                GetOrCreateProfileAttribute(GolfFrequencyAttribute.Key, ref this.golfFrequencyAttribute);
                this.golfFrequencyAttribute.GolfFrequency = value;
                UpdateProfileAttribute(this.golfFrequencyAttribute);
            }
        }        
        public PlayStyle? PlayStyle
        {
            get
            {
                if(this.playStyleAttribute == null) {
                    TryGetProfileAttribute<PlayStyleAttribute>(PlayStyleAttribute.Key, out this.playStyleAttribute);
                }                
                return this.playStyleAttribute?.PlayStyle;
            }
            set
            {
                GetOrCreateProfileAttribute(PlayStyleAttribute.Key, ref this.playStyleAttribute);
                this.playStyleAttribute.PlayStyle = value;
                UpdateProfileAttribute(this.playStyleAttribute);
            }
        }
        #endregion        
        
        #region utility methods
        /// <summary>
        /// Scans the list for the first entry whose Name equals the key exactly and
        /// case-sensitively, and returns a typed copy made by Downcast. It returns false on an
        /// empty key, a null or empty list, or no match, leaving the out value null.
        /// </summary>
        public virtual bool TryGetProfileAttribute<T>(string profileAttributeKey, out T profileAttribute)
            where T:ProfileAttribute, new()
        {
            profileAttribute = default(T);
            if(!string.IsNullOrEmpty(profileAttributeKey) && (ProfileAttributes?.Count??0) > 0)
            {
                foreach(ProfileAttribute pa in ProfileAttributes)
                {
                    if(object.Equals(pa.Name, profileAttributeKey))
                    {
                        profileAttribute = pa.Downcast<T>();
                        break;
                    }
                }
            }
            return profileAttribute != null;
        }

        protected virtual void GetOrCreateProfileAttribute<T>(
            string profileAttributeKey, 
            ref T profileAttribute)
            where T:ProfileAttribute, new()
        {
            // A cached attribute returns at once, so the list is not scanned again.
            if (profileAttribute != null) { return; }
            
            this.TryGetProfileAttribute(profileAttributeKey, out profileAttribute);
            if (profileAttribute == null) 
            {
                // A new attribute starts with the key as Name and a null Value, and is added to
                // the list so the following update can find it by name.
                profileAttribute = new T() {
                    Name = profileAttributeKey,
                    Value = null
                };
                SetProfileAttributeCollectionIfNeeded();
                ProfileAttributes?.Add(profileAttribute);
            }
        }

        /// <summary>
        /// Replaces the first list entry whose Name matches with the given instance; nothing
        /// happens when the list is null or no name matches.
        /// </summary>
        protected virtual void UpdateProfileAttribute(ProfileAttribute profileAttribute)
        {
            if(ProfileAttributes==null){ return; }            
            int? indexToModify = null;
            for(var i=0; i < ProfileAttributes.Count; ++i)
            {
                if(object.Equals(profileAttribute?.Name, ProfileAttributes[i].Name))
                {
                    indexToModify = i;
                    break;
                }
            }
            
            if(indexToModify != null) {
                if(profileAttribute == null)
                {
                    ProfileAttributes.RemoveAt((int)indexToModify);
                }
                else {
                    // A null Value becomes an empty string before storing, which the typed getters
                    // read back as null.
                    profileAttribute.Value = profileAttribute.Value?? string.Empty;
                    ProfileAttributes[(int)indexToModify] = profileAttribute;   
                }
            }
        }

        /// <summary>
        /// Creates an empty list only when there is none, so existing entries are kept.
        /// </summary>
        protected virtual  void SetProfileAttributeCollectionIfNeeded()
        {
            if(ProfileAttributes == null) {
                ProfileAttributes = new List<ProfileAttribute>();
            }
        }
        #endregion
    }
}
