// Products page: the table, each product with its features and limitations and their actions.
const PRODUCT_TABLE = '#admin-panel-product-index-table';

$(function () {
    const item = (kind, productId, code, label) =>
        `<div class="d-flex align-items-center gap-1 mb-1"><span class="me-auto">${label}</span>` +
        LAM.modalButton(`#product-${kind}-update-modal`, { productId, code }, '✎', 'btn-ghost-primary btn-icon') +
        LAM.modalButton(`#product-${kind}-delete-modal`, { productId, code }, '✕', 'btn-ghost-danger btn-icon') + '</div>';

    LAM.table(PRODUCT_TABLE, '/AdminPanel/Product/Load', [
        { data: 'name', title: 'common.admin_panel.product.name', searchable: true, render: LAM.escape },
        { data: 'description', title: 'common.admin_panel.product.description', searchable: true, render: LAM.escape },
        {
            data: 'features', title: 'common.admin_panel.license.features', orderable: false, render: (features, type, row) =>
                features.map(x => item('feature', row.id, x.code, LAM.escape(x.code))).join('') +
                LAM.modalButton('#product-feature-create-modal', { productId: row.id }, '+', 'btn-outline-primary')
        },
        {
            data: 'limitations', title: 'common.admin_panel.license.limitations', orderable: false, render: (limitations, type, row) =>
                limitations.map(x => item('limitation', row.id, x.code, `${LAM.escape(x.code)} [${x.minValue ?? ''}..${x.maxValue ?? ''}]`)).join('') +
                LAM.modalButton('#product-limitation-create-modal', { productId: row.id }, '+', 'btn-outline-primary')
        },
        { data: 'active', title: 'common.admin_panel.product.active', pane: true, render: x => LAM.text(x ? 'web.global.active' : 'web.global.inactive') },
        {
            data: 'id', orderable: false, className: 'text-end', render: id => '<div class="btn-list justify-content-end">' +
                LAM.modalButton('#product-update-modal', { id }, LAM.text('web.admin_panel.product.update_modal_title')) +
                LAM.modalButton('#product-delete-modal', { id }, LAM.text('web.global.delete'), 'btn-danger') + '</div>'
        }
    ]);
});
