// Stand-in for the game's cameras: the scripted cameras scripts create (position, rotation as pitch, roll and yaw
// in degrees, field of view, whether active, attached to an entity at an offset, pointed at an entity, shaking;
// clipping distances and motion blur are not kept) and the gameplay camera, which follows the local player's ped
// from 4 units behind and 1.5 above, looking at it. While scripts render their cameras (RENDER_SCRIPT_CAMS), the
// scripted camera made active last renders; otherwise the gameplay camera does; what is on screen is what it sees.
// State in the host AppDomain.
using System;
using System.Collections.Generic;
using System.Linq;

public sealed partial class StandInGame
{
    private const float GameplayFieldOfView = 50f;

    private sealed class CameraState
    {
        public Vec Position, Rotation;
        public float FieldOfView = GameplayFieldOfView;
        public bool Active;
        public int Activation;
        public uint AttachedTo, PointedAt;
        public Vec AttachOffset, PointOffset;
        public bool RelativeAttachment;
        public string Shake;
    }

    private readonly Dictionary<int, CameraState> cameras = new Dictionary<int, CameraState>();
    private int nextCamera = 1, cameraActivations;
    private bool scriptCamerasRendered;
    private string gameplayShake;

    private CameraState Camera(NativeCall call) => cameras.TryGetValue(call.Int(0), out CameraState camera) ? camera : null;

    /// <summary>Where a camera is: at its entity's offset while attached to an entity that exists.</summary>
    private Vec CameraPosition(CameraState camera)
    {
        WorldEntity entity = Find(camera.AttachedTo);
        if (entity == null)
            return camera.Position;
        return entity.Position + (camera.RelativeAttachment ? LocalToWorld(entity.Orientation, camera.AttachOffset) : camera.AttachOffset);
    }

    /// <summary>Where a camera looks: at its entity's offset while pointed at an entity that exists.</summary>
    private Vec CameraRotation(CameraState camera)
    {
        WorldEntity entity = Find(camera.PointedAt);
        return entity == null ? camera.Rotation : RotationAlong(entity.Position + camera.PointOffset - CameraPosition(camera));
    }

    private static Vec RotationAlong(Vec way) =>
        new Vec((float)(Math.Atan2(way.Z, Math.Sqrt(way.X * way.X + way.Y * way.Y)) * 180.0 / Math.PI), 0f, HeadingAlong(way));

    /// <summary>The gameplay camera, behind and above the player's ped (or where the ped would be, at the origin).</summary>
    private void GameplayCamera(out Vec position, out Vec rotation)
    {
        Vec ped = playerPed?.Position ?? default(Vec);
        double heading = (playerPed != null ? HeadingOf(playerPed.Orientation) : 0f) * Math.PI / 180.0;
        position = ped + new Vec((float)Math.Sin(heading) * 4f, (float)-Math.Cos(heading) * 4f, 1.5f);
        rotation = RotationAlong(ped + new Vec(0f, 0f, 0.5f) - position);
    }

    /// <summary>The scripted camera that renders, or -1 when the gameplay camera does.</summary>
    private int RenderingCamera =>
        scriptCamerasRendered ? cameras.Where(c => c.Value.Active).OrderByDescending(c => c.Value.Activation).Select(c => c.Key).DefaultIfEmpty(-1).First() : -1;

    private void Activate(CameraState camera, bool active)
    {
        camera.Active = active;
        if (active)
            camera.Activation = ++cameraActivations;
    }

    [Native(0xC3981DCE61D9E13F)]
    private void CreateCam(NativeCall call)
    {
        var camera = new CameraState();
        Activate(camera, call.Bool(1));
        cameras[nextCamera] = camera;
        call.Return(nextCamera++);
    }

    [Native(0x865908C81A2C22E9)]
    private void DestroyCam(NativeCall call) => cameras.Remove(call.Int(0));

    [Native(0x8E5FB15663F79120)]
    private void DestroyAllCams(NativeCall call) => cameras.Clear();

    [Native(0xA7A932170592B50E)]
    private void DoesCamExist(NativeCall call) => call.Return(Camera(call) != null);

    [Native(0x026FB97D0A425F84)]
    private void SetCamActive(NativeCall call)
    {
        CameraState camera = Camera(call);
        if (camera != null)
            Activate(camera, call.Bool(1));
    }

    [Native(0xDFB2B516207D3534)]
    private void IsCamActive(NativeCall call) => call.Return(Camera(call)?.Active ?? false);

    [Native(0x02EC0AF5C5A49B7A)]
    private void IsCamRendering(NativeCall call) => call.Return(Camera(call) != null && RenderingCamera == call.Int(0));

    [Native(0x5234F9F10919EABA)]
    private void GetRenderingCam(NativeCall call) => call.Return(RenderingCamera);

    [Native(0x07E5B515DB0636FC)]
    private void RenderScriptCams(NativeCall call) => scriptCamerasRendered = call.Bool(0);

    [Native(0xBAC038F7459AE5AE)]
    private void GetCamCoord(NativeCall call)
    {
        CameraState camera = Camera(call);
        Vec position = camera != null ? CameraPosition(camera) : default(Vec);
        call.Return(position.X, position.Y, position.Z);
    }

    /// <summary>Moves a camera; one attached to an entity stays attached.</summary>
    [Native(0x4D41783FB745E42E)]
    private void SetCamCoord(NativeCall call)
    {
        CameraState camera = Camera(call);
        if (camera != null)
            camera.Position = At(call, 1);
    }

    [Native(0x7D304C1C955E3E12)]
    private void GetCamRot(NativeCall call)
    {
        CameraState camera = Camera(call);
        Vec rotation = camera != null ? CameraRotation(camera) : default(Vec);
        call.Return(rotation.X, rotation.Y, rotation.Z);
    }

    [Native(0x85973643155D0B07)]
    private void SetCamRot(NativeCall call)
    {
        CameraState camera = Camera(call);
        if (camera != null)
            camera.Rotation = At(call, 1);
    }

    [Native(0xC3330A45CCCDB26A)]
    private void GetCamFov(NativeCall call) => call.Return(Camera(call)?.FieldOfView ?? 0f);

    [Native(0xB13C14F66A00D047)]
    private void SetCamFov(NativeCall call)
    {
        CameraState camera = Camera(call);
        if (camera != null)
            camera.FieldOfView = call.Float(1);
    }

    [Native(0xC7848EFCCC545182)]
    private void SetCamNearClip(NativeCall call)
    {
    }

    [Native(0xAE306F2A904BF86E)]
    private void SetCamFarClip(NativeCall call)
    {
    }

    [Native(0x6F0F77FBA9A8F2E6)]
    private void SetCamMotionBlurStrength(NativeCall call)
    {
    }

    /// <summary>The offset is in the entity's axes when argument 5 is set, in the world's otherwise.</summary>
    [Native(0xFEDB7D269E8C60E3)]
    private void AttachCamToEntity(NativeCall call)
    {
        CameraState camera = Camera(call);
        if (camera == null || Entity(call, 1) == null)
            return;
        camera.AttachedTo = call.UInt(1);
        camera.AttachOffset = At(call, 2);
        camera.RelativeAttachment = call.Bool(5);
    }

    [Native(0x5640BFF86B16E8DC)]
    private void PointCamAtEntity(NativeCall call)
    {
        CameraState camera = Camera(call);
        if (camera == null || Entity(call, 1) == null)
            return;
        camera.PointedAt = call.UInt(1);
        camera.PointOffset = At(call, 2);
    }

    /// <summary>The camera keeps looking where it looked last.</summary>
    [Native(0xF33AB75780BA57DE)]
    private void StopCamPointing(NativeCall call)
    {
        CameraState camera = Camera(call);
        if (camera == null)
            return;
        camera.Rotation = CameraRotation(camera);
        camera.PointedAt = 0;
    }

    [Native(0x6A25241C340D3822)]
    private void ShakeCam(NativeCall call)
    {
        CameraState camera = Camera(call);
        if (camera != null)
            camera.Shake = call.String(1) ?? string.Empty;
    }

    [Native(0x6B24BFE83A2BE47B)]
    private void IsCamShaking(NativeCall call) => call.Return(Camera(call)?.Shake != null);

    [Native(0xBDECF64367884AC3)]
    private void StopCamShaking(NativeCall call)
    {
        CameraState camera = Camera(call);
        if (camera != null)
            camera.Shake = null;
    }

    [Native(0xFD55E49555E017CF)]
    private void ShakeGameplayCam(NativeCall call) => gameplayShake = call.String(0) ?? string.Empty;

    [Native(0x016C090630DF1F89)]
    private void IsGameplayCamShaking(NativeCall call) => call.Return(gameplayShake != null);

    [Native(0x0EF93E9F3D08C178)]
    private void StopGameplayCamShaking(NativeCall call) => gameplayShake = null;

    [Native(0x14D6F5678D8F1B37)]
    private void GetGameplayCamCoord(NativeCall call)
    {
        GameplayCamera(out Vec position, out _);
        call.Return(position.X, position.Y, position.Z);
    }

    [Native(0x837765A25378F0BB)]
    private void GetGameplayCamRot(NativeCall call)
    {
        GameplayCamera(out _, out Vec rotation);
        call.Return(rotation.X, rotation.Y, rotation.Z);
    }

    [Native(0x65019750A0324133)]
    private void GetGameplayCamFov(NativeCall call) => call.Return(GameplayFieldOfView);

    /// <summary>
    /// Where a point of the world shows on screen through the camera that renders, 0 to 1 from the top left, its
    /// field of view spanning the screen's height (-1 for a point behind it); whether the point is on screen.
    /// </summary>
    private bool ToScreen(Vec point, out float x, out float y)
    {
        Vec position, rotation;
        float fieldOfView = GameplayFieldOfView;
        int rendering = RenderingCamera;
        if (rendering < 0)
        {
            GameplayCamera(out position, out rotation);
        }
        else
        {
            CameraState camera = cameras[rendering];
            position = CameraPosition(camera);
            rotation = CameraRotation(camera);
            fieldOfView = camera.FieldOfView;
        }
        Quat orientation = Quat.FromRotation(rotation.X, rotation.Y, rotation.Z);
        Vec way = point - position;
        float depth = Vec.Dot(way, orientation.Forward), tangent = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
        x = y = -1f;
        if (depth <= 0f)
            return false;
        x = 0.5f + Vec.Dot(way, orientation.Right) / (depth * tangent * NativeWindow.ScreenWidth / NativeWindow.ScreenHeight) * 0.5f;
        y = 0.5f - Vec.Dot(way, orientation.Up) / (depth * tangent) * 0.5f;
        return x >= 0f && x <= 1f && y >= 0f && y <= 1f;
    }
}
