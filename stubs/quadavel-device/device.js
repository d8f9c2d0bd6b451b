// Stand-in for a QuadaVel camera box and its camera (a device, not rebuilt): the REST API on IP:80,
// socket.io events on IP:8080 and the "take picture" datagram on UDP 41234 that CymeLio uses.
// node device.js --ip 127.0.0.11 --ssid Cam-A --model "Canon EOS 80D" [--password PWD] [--dir FOLDER]
// SIGUSR1 unplugs the camera, the next one plugs it back. One line is printed per request and event.
const crypto = require('crypto');
const dgram = require('dgram');
const fs = require('fs');
const http = require('http');
const os = require('os');
const path = require('path');

const args = {};
for (let i = 2; i < process.argv.length - 1; i += 2) {
  args[process.argv[i].replace(/^--/, '')] = process.argv[i + 1];
}
const ip = args.ip || '127.0.0.11';
const ssid = args.ssid || 'QuadaVel';
const model = args.model || 'Canon EOS 80D';
const dir = args.dir || path.join(os.tmpdir(), 'quadavel-' + ip);
fs.mkdirSync(dir, { recursive: true });

const apertureName = /nikon/i.test(model) ? 'f-number' : 'aperture';
const config = {
  main: {
    capturesettings: {
      shutterspeed: { value: '1/125', choices: ['1/30', '1/60', '1/125', '1/250', '1/500'] },
      [apertureName]: { value: 'f/5.6', choices: ['f/2.8', 'f/4', 'f/5.6', 'f/8', 'f/11'] },
    },
    imgsettings: {
      imageformat: { value: 'RAW + Large Fine JPEG', choices: ['Large Fine JPEG', 'RAW', 'RAW + Large Fine JPEG'] },
    },
  },
};
const entries = Object.assign({}, config.main.capturesettings, config.main.imgsettings);

let pictureCount = 0;
let plugged = true;
let browseMode = 'true';
const pictures = {};
const newImages = [];

function log(line) {
  console.log(`[${ssid} ${ip}] ${line}`);
}

function send(res, status, body) {
  const text = JSON.stringify(body);
  res.writeHead(status, { 'Content-Type': 'application/json', 'Content-Length': Buffer.byteLength(text) });
  res.end(text);
}

function authorized(req) {
  if (!args.password) {
    return true;
  }
  const expected = 'Basic ' + Buffer.from('QuadaVel:' + args.password).toString('base64');
  return req.headers.authorization === expected;
}

function route(req, res, body) {
  const url = req.url;
  let m;
  if (url === '/info') {
    return send(res, 200, { ssid, model });
  }
  if ((m = url.match(/^\/raw\/(.+)$/))) {
    const name = decodeURIComponent(m[1]).replace(/^\/*/, '/');
    if (!pictures[name]) {
      return send(res, 404, { message: 'no such file: ' + name });
    }
    const data = fs.readFileSync(pictures[name]);
    if (newImages.includes(name)) {
      newImages.splice(newImages.indexOf(name), 1);
    }
    res.writeHead(200, { 'Content-Type': 'application/octet-stream', 'Content-Length': data.length });
    return res.end(data);
  }
  if ((m = url.match(/^\/browsemode\/(\w+)$/)) && req.method === 'POST') {
    browseMode = m[1];
    return send(res, 200, { browsemode: browseMode });
  }
  if (!authorized(req)) {
    res.writeHead(401, { 'WWW-Authenticate': 'Basic realm="QuadaVel"' });
    return res.end();
  }
  if (url === '/camera') {
    return plugged ? send(res, 200, { model }) : send(res, 500, { message: 'camera not connected' });
  }
  if (url.startsWith('/takepic/')) {
    setTimeout(takePicture, 500);
    return send(res, 200, {});
  }
  if (url === '/tethertimer') {
    return send(res, 200, { status: 'true' });
  }
  if (url === '/network') {
    return send(res, 200, { ssid });
  }
  if (url === '/newimages') {
    return send(res, 200, newImages);
  }
  if (url === '/subconfig') {
    return send(res, 200, config);
  }
  if ((m = url.match(/^\/configvalue(?:\/|%5C|\\)(.+)$/i))) {
    const entry = entries[decodeURIComponent(m[1])];
    return entry ? send(res, 200, entry) : send(res, 500, { message: 'no such setting' });
  }
  if (url === '/setconfigvalue' && req.method === 'PUT') {
    let wanted;
    try {
      wanted = JSON.parse(body);
    } catch (e) {
      return send(res, 500, { message: 'bad request' });
    }
    const entry = entries[wanted.name];
    if (!entry || !entry.choices.includes(wanted.value)) {
      return send(res, 500, { message: `${wanted.value} is not a choice of ${wanted.name}` });
    }
    entry.value = wanted.value;
    return send(res, 200, entry);
  }
  return send(res, 404, { message: 'not found' });
}

const api = http.createServer((req, res) => {
  let body = '';
  req.on('data', (chunk) => (body += chunk));
  req.on('end', () => {
    route(req, res, body);
    log(`${req.method} ${req.url} -> ${res.statusCode}`);
  });
});
api.listen(80, ip, () => log(`listening: http ${ip}:80, socket.io ${ip}:8080, udp 41234, pictures in ${dir}`));

const events = http.createServer();
const io = require('socket.io')(events);
events.listen(8080, ip);
io.on('connection', (socket) => {
  log('socket.io client connected');
  socket.on('ping', () => log('socket.io ping'));
  socket.on('keep_connection', () => log('socket.io keep_connection'));
  socket.on('disconnect', () => log('socket.io client disconnected'));
});

function takePicture() {
  if (!plugged) {
    log('take picture: no camera');
    return;
  }
  pictureCount++;
  const base = 'IMG_' + String(pictureCount).padStart(4, '0');
  for (const [ext, size] of [['.JPG', 20000], ['.CR2', 30000]]) {
    const name = `/store_00010001/DCIM/100CANON/${base}${ext}`;
    pictures[name] = path.join(dir, base + ext);
    fs.writeFileSync(pictures[name], crypto.randomBytes(size));
    newImages.push(name);
    io.emit('file_added', name);
    log(`file_added ${name}`);
  }
}

const udp = dgram.createSocket({ type: 'udp4', reuseAddr: true });
udp.on('message', (msg, from) => {
  log(`take picture (UDP from ${from.address})`);
  setTimeout(takePicture, 500); // the camera takes a moment to shoot and store the files
});
udp.bind(41234, '0.0.0.0');

process.on('SIGUSR1', () => {
  plugged = !plugged;
  io.emit(plugged ? 'camera_add' : 'camera_remove');
  log(plugged ? 'camera_add' : 'camera_remove');
});
process.on('SIGTERM', () => process.exit(0));
