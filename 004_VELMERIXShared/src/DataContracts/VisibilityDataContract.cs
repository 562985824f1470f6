/*
 * A serializable data contract that holds overlay visibility modes, an aspect-ratio flag and three
 * display strings (support phone number, logo image, blank-video placeholder image). The
 * constructor and the pre-deserialization hook share one initializer, so the dictionary and the
 * strings start empty rather than null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Shared.DataContracts
{
  [DataContract( Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123" )]
  [DataContractIdentifier( "{5290201C-7E71-4301-A8B4-8DECD97C62B1}" )]
  public class VisibilityDataContract
  {
    [DataMember( Order = 0 )]
    public bool MaintainAspecRatio;
    #region Additional members

    [DataMember( Order = 0 )]
    public Dictionary<int, int> OverlayVisibilityModes;

    [DataMember( Order = 1 )]
    public string SupportCenterPhoneNumber;

    [DataMember( Order = 2 )]
    public string LogoImage;

    [DataMember( Order = 3 )]
    public string BlankVideoPlaceholderImage;
    #endregion

    #region Constructor

    public VisibilityDataContract()
    {
      Initialize();
    }

    /// <summary>
    /// Leaves MaintainAspecRatio alone, so it keeps the bool default of false.
    /// </summary>
    private void Initialize()
    {
      OverlayVisibilityModes = new Dictionary<int, int>();
      SupportCenterPhoneNumber = "";
      LogoImage = "";
      BlankVideoPlaceholderImage = "";
    }

    /// <summary>
    /// Data contract deserialization can build the object without running its constructor. Calling
    /// Initialize first gives any member missing from the stored data an empty value instead of
    /// null.
    /// </summary>
    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
      Initialize();
    }
    #endregion
  }
}
