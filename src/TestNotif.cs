/*
 * Registers the device with Google Cloud Messaging on start and shows a popup saying whether
 * registration succeeded, including the registration ID on success.
 */
using UnityEngine;

using SA.Common.Pattern;

public class TestNotif : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GoogleCloudMessageService.ActionCMDRegistrationResult += HandleActionCMDRegistrationResult;
        // The handler is attached before Init so that a registration result raised from Init
        // onward is not missed.
        Singleton<GoogleCloudMessageService>.Instance.Init();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        // The event is static, so it must be detached here or it would keep calling this destroyed
        // component.
        GoogleCloudMessageService.ActionCMDRegistrationResult -= HandleActionCMDRegistrationResult;
    }



    void HandleActionCMDRegistrationResult(GP_GCM_RegistrationResult res)
    {
        if (res.IsSucceeded)
        {
            AN_PoupsProxy.showMessage("Regstred", "GCM REG ID: " +  GoogleCloudMessageService.instance.registrationId);
        }
        else
        {
            AN_PoupsProxy.showMessage("Reg Failed", "GCM Registration failed :(");
        }
    }
}
